/*
 * Backs the business report page: it sets up the branch selector group, checks the date range and
 * branch before each query and passes the page values to the grid's pager. On data binding it can
 * overwrite cost rows with a replacement text from the server context. Detail opens an account
 * detail page for the selected row, using the pager's query plus that row's flag and item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;

using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;

using CarpaServer.SaleSystem.Proxy;

namespace CarpaClient.SaleSystem
{
	public class BusinessReportAction : PageAction<BusinessReportForm, CarpaServer.SaleSystem.Proxy.BusinessReportServiceProxy>
    {

        #region Actions
        /// <summary>
        /// The form's saved values are read before the branch group is built, and they are used
        /// only as the defaults in the Jm operator branch.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            IHashObject PageDatas = this.Form.SaveData().Clone();
            String seltype = PageDatas.GetValue<string>("ctypeid");
            String selname = PageDatas.GetValue<string>("cfullname");
            _BCGroup = new BCGroupControl(this.Form, Form.BranchGroup, "BranchType", "Branch");
            _BCGroup.TCControl_SetIsSelectLeaf(1, true);

            Branch = Form.FindControl<XWSelectorEdit>("Branch");
            // Non-Jm operators get a preset type and a Branch selector limited by an extra SQL
            // condition, selfhelp=0. Jm operators get a locked radio group and a locked type
            // selector whose defaults come from the form's ctypeid and cfullname.
            if (!AppUtils.IsJmOperator)
            {
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
                SelectorUtils.SetSelectorSqlForWhere(Branch, " and selfhelp=0");
            }
            else
            {
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, seltype);
                _BCGroup.TCControl_SetDefaultText(1, selname);
            }

        }

        /// <summary>
        /// The checks run in order and each one stops at its first failure. Equal start and end
        /// dates pass, because only start &gt; end is rejected.
        /// </summary>
        internal void doConfirm(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }

            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }

            DateTime t1 = Convert.ToDateTime(Form.startdate.Value);
            DateTime t2 = Convert.ToDateTime(Form.enddate.Value);

            if (t1 > t2)
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }

            // A missing Branch.Value shows the message as well.
            if ((Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == ""))
            {
                MessageBox.Show("请先选择分支机构后再统计！");
                Branch.Focus();
                return;
            }

            // Refresh gets a clone of the saved form values, which become the pager's query.
            IHashObject data = this.Form.SaveData().Clone();
            this.Form.grid.Pager.Refresh(data);
        }

        internal void Detail(object sender, EventArgs e)
        {
            // Nothing happens when the grid is empty or no row is selected.
            if (this.Form.grid.RecordCount == 0) return;
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null) return;
            // Rows whose value is "****" stop here with a message. When the server's ReplaceText
            // is "****", these are the cost rows masked in doBeforeDataBind.
            if (data["value"].ToString() == "****")
            {
                MessageBox.Show("对不起，您没有成本查看权限，不能查看" + data["item"].ToString() + "明细账！");
                return;
            }
            // Flag and Item are written into the pager's current QueryParams object, so the detail
            // page gets the same filters plus the chosen row's keys.
            IHashObject queryArgs = this.Form.grid.Pager.QueryParams;
            queryArgs["Flag"] = this.Form.grid.SelectedRowData["flag"].ToString();
            queryArgs["Item"] = this.Form.grid.SelectedRowData["item"].ToString();
            PageAction page = new BusinessReportAccountDetailAction();
            page.PageParams = queryArgs;
            page.ExecuteMDI();
        }

        /// <summary>
        /// Runs before the grid binds. An empty ReplaceText leaves every row as it is. Otherwise
        /// the value of each row flagged XSCostTotal or BQML is replaced by that text.
        /// </summary>
        internal void doBeforeDataBind(object sender, EventArgs e)
        {
            System.Collections.IList ilist = this.Form.grid.DataSource;
            if (ilist == null) return;
            string text = ((GamlContext)ServerContext)["ReplaceText"].ToString();
            if (text == "") return;
            foreach (IHashObject item in ilist)
            {
                if (item["flag"].ToString() == "XSCostTotal" || item["flag"].ToString() == "BQML")
                {
                    item["value"] = text;
                }
            }

        }
        #endregion

        #region Constructor

        public BusinessReportAction(BusinessReportForm form)
            : base(form)
        {
        }

        public BusinessReportAction()
            : base()
        {
        }

        /// <summary>
        /// Loads the page layout from the GAML file at this path.
        /// </summary>
        protected override BusinessReportForm CreateForm()
        {
            return GamlReader.LoadForm<BusinessReportForm>("SaleSystem/BusinessReport.gaml");
        }
        #endregion

        #region Controls
        XWSelectorEdit Branch;
        BCGroupControl _BCGroup;
        #endregion
    }
}
