/*
 * Runs the daily retail statistics page. Initialize must run before either handler because it sets
 * the Branch field they read. It binds a BCGroupControl that links the BranchType radio list to
 * the Branch selector. It sets the sBtype selector's select type from the radio choice and from
 * AppUtils.IsJmOperator. For Jm operators it locks the branch to the ctypeid/cfullname values in
 * the form's initial data. doStat validates the dates and the branch, then refreshes the grid
 * pager with the form data. doShowMx passes a copy of the form data to
 * UQueryRetailDateSaleForTreeAction.
 */
using  System;
using  System.Windows;
using  CarpaServer.SaleSystem.Proxy;
using  Galbenia.Windows.Controls;
using  Galbenia.Windows.Common;
using  Galbenia.Windows.Gaml;
using  Carpa.Collections;
using  System.Data;
using CarpaClient.Selector;
using MessageBox = Galbenia.Windows.Common.MessageBox;
///<summary>
///类名：每日零售统计查询
///</summary>
namespace CarpaClient.SaleSystem
{
    public class UQueryRetailDateSaleAction : PageAction<UQueryRetailDateSaleForm, UQueryRetailDateSaleServiceProxy>
    {
        private XWSelectorEdit Branch;
        private BCGroupControl _BCGroup;

        public override void Initialize()
        {
            base.Initialize();
            // The form data is read after base.Initialize. typeid and fullname are only used in
            // the Jm operator branch below.
            var vparamsdata = Form.SaveData().Clone();
            string typeid = vparamsdata.GetValue<string>("ctypeid");
            string fullname = vparamsdata.GetValue<string>("cfullname");

            _BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            // A comma-joined list of control names that the group control clears, set the same way
            // for both indexes 0 and 1.
            string clearValue = Form.sBtype.Name + "," + Form.sKtype.Name + "," + Form.Employee.Name;
            _BCGroup.TCControl_SetClearControls(0, clearValue);
            _BCGroup.TCControl_SetClearControls(1, clearValue);
            _BCGroup.TCControl_SetIsSelectMore(0, true);
            _BCGroup.TCControl_SetIsSelectMore(1, true);

            Branch = Form.FindControl<XWSelectorEdit>("Branch");
            var rdo = Form.FindControl("BranchType") as RadioButtonList;
            // Index 0 sets select type "6" and adds the selfhelp=0 filter. Other indexes only set
            // "32", so a filter set earlier is not removed here.
            rdo.Change += (sender1, e1) =>
            {
                if (rdo.SelectedIndex == 0)
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "6");
                    SelectorUtils.SetSelectorSqlForWhere(Form.sBtype, "and selfhelp=0 ");
                }
                else
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                }
            };

            if (!AppUtils.IsJmOperator)
            {
                //当不是销售公司操作员时，查询机构默认为内部机构，并过滤掉系统机构
                SelectorUtils.SetSelectorSqlForWhere(Branch, "and selfhelp=0 ");
                SelectorUtils.SetSelectorSqlForWhere(Form.sBtype, "and selfhelp=0 ");
                // Non-Jm operators keep the radio enabled, and the branch starts at value "00001"
                // with the text shown.
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "6");
            }
            else
            {
                // Jm operators cannot change the radio or the index 1 selector. That selector is
                // prefilled with the typeid/fullname read above, so they query only that branch.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, typeid);
                _BCGroup.TCControl_SetDefaultText(1, fullname);
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
            }
        }
        #region 统计按钮单击事件
        /// <summary>
        /// The checks run in order, and only the first failure shows a message. For example, a
        /// start of the 10th and an end of the 9th passes both null checks, fails the third, and
        /// nothing is queried.
        /// </summary>
        internal void doStat(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
            }
            else if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
            }
            else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
            }
            else if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
            }
            else
            {
                var QueryData = Form.SaveData();
                Form.grid.Pager.Refresh(QueryData);
            }
        }
        #endregion

        #region 显示明细按钮单击事件
        internal void doShowMx(object sender, EventArgs e)
        {
            var currentRow = Form.grid.SelectedRowData;
            // Without a selected row the button does nothing. The row's own values are not passed
            // on, only the form data below.
            if (currentRow == null) return;

            // The same branch check as doStat, so the tree page never opens without a branch.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
                return;
            }

            IHashObject vparams = Form.SaveData().Clone();

            PageAction vNewPage = new UQueryRetailDateSaleForTreeAction();
            vNewPage.PageParams = vparams;
            vNewPage.ExecuteMDI();
        }
        #endregion

        public UQueryRetailDateSaleAction(UQueryRetailDateSaleForm form) : base(form)
        {
        }

        public UQueryRetailDateSaleAction()
        {
        }

        protected override UQueryRetailDateSaleForm CreateForm()
        {
            return GamlReader.LoadForm<UQueryRetailDateSaleForm>("SaleSystem/UQueryRetailDateSale.gaml");
        }
    }
}
