/*
 * Drives a per-customer sales query page and opens two follow-up pages from it. Initialize wires
 * the branch group control and limits the customer selector sBtype through select types "30" and
 * "32" and a selfhelp=0 filter; when AppUtils.IsJmOperator is true it locks the branch to the
 * employee's own unit from the form data. doStat checks the dates and then the branch before
 * refreshing the grid. doShowLine opens a list page with every current query value, while doShowMx
 * opens a detail page for the selected grid row with a smaller set of parameters.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.SaleSystem.Proxy;
using CarpaClient;
using CarpaClient.SysUtils;
using CarpaClient.Selector;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
namespace CarpaClient.SaleSystem
{
    public class UQueryBtypeSaleAction : PageAction<UQueryBtypeSaleForm, UQueryBtypeSaleServiceProxy>
    {
        #region Initialize override
        private XWSelectorEdit Branch;
        private BCGroupControl _BCGroup;

        public override void Initialize()
        {
            base.Initialize();
            //开启bcGroup的逻辑
            IHashObject employeeSource = Form.SaveData().Clone() as IHashObject;
            String btypeid = employeeSource.GetValue<String>("ctypeid");
            String bfullname = employeeSource.GetValue<String>("cfullname");
            // The group is built over BranchGroup with the names BranchType and Branch, the same
            // names looked up below with FindControl.
            _BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            String executor = Form.sBtype.Name;
            _BCGroup.TCControl_SetClearControls(0, executor);
            _BCGroup.TCControl_SetClearControls(1, executor);
            Branch = Form.FindControl<XWSelectorEdit>("Branch");

            var rdo = (RadioButtonList)Form.FindControl("BranchType");
            // Switching the radio list changes sBtype: index 0 sets select type "30" and adds the
            // selfhelp=0 filter, and any other index only sets "32".
            rdo.Change += (sender, e) =>
            {
                if (rdo.SelectedIndex == 0)
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
                    SelectorUtils.SetSelectorSqlForWhere(Form.sBtype, "and selfhelp=0 ");
                }
                else
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
            };

            // The starting state matches the radio handler: non-Jm operators begin on type "30"
            // with the selfhelp=0 filter on both Branch and sBtype, while Jm operators are forced
            // to index 1 and type "32".
            if (!AppUtils.IsJmOperator)
            {
                SelectorUtils.SetSelectorSqlForWhere(Branch, "and selfhelp=0 ");
                SelectorUtils.SetSelectorSqlForWhere(Form.sBtype, "and selfhelp=0 ");
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
            }
            else
            {
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, btypeid);
                _BCGroup.TCControl_SetDefaultText(1, bfullname);
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
            }
        }
        #endregion

        internal void doShowLine(Object sender, EventArgs e)
        {
            // All saved query values go to the list page as its PageParams.
            IHashObject queryParams = Form.SaveData().Clone() as IHashObject;
            var pageaction = new UQueryBtypeSaleListAction()
            { PageParams = queryParams };
            pageaction.ExecuteMDI();	
        }

        internal void doShowMx(Object sender, EventArgs e)
        {
            IHashObject queryParams = Form.SaveData().Clone() as IHashObject;

            var pageaction = new UQueryBtypeSaleForDetailAction();
            // With no selected row the method returns before the detail page gets parameters or is
            // opened.
            IHashObject dr = Form.grid.SelectedRowData as IHashObject;
            if (dr == null) return;
            IHashObject pagePramas = new HashObject();
            // Only the customer id and its display name come from the row, read from the btypeid
            // and btypeid_bfullname columns; branch and dates come from the query form.
            pagePramas["btypeid"] = dr["btypeid"];
            pagePramas["bfullname"] = dr["btypeid_bfullname"];
            pagePramas["ctypeid"] = queryParams["ctypeid"];
            pagePramas["cfullname"] = queryParams["cfullname"];
            pagePramas["startdate"] = queryParams["startdate"];
            pagePramas["enddate"] = queryParams["enddate"];
            pageaction.PageParams = pagePramas;
            pageaction.ExecuteMDI();
        }

        internal void doStat(object sender, EventArgs e)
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

            // The date checks run before the branch check, so a bad date with no branch selected
            // shows only the date message.
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }

                // A branch is required before querying; a null Branch.Value shows the message as well.
                if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString()=="")
                {
                    MessageBox.Show("请先选择分支机构后再查询！");
                    Branch.Focus();
                }
                else
                {
                    // The grid is cleared before the parameters are taken and the pager is
                    // refreshed.
                    Form.GetControl<XWGrid>("grid").Clear();
                    IHashObject selectparams = Form.SaveData().Clone() as IHashObject;
                    ((DataGrid)Form.grid).Pager.Refresh(selectparams);
                }
        }

        #region constructor
        public UQueryBtypeSaleAction(UQueryBtypeSaleForm form) : base(form) { }
        public UQueryBtypeSaleAction() { }
        #endregion
        #region  method CreateForm
        protected override UQueryBtypeSaleForm CreateForm()
        {
            return GamlReader.LoadForm<UQueryBtypeSaleForm>(@"SaleSystem/UQueryBtypeSale.gaml");
        }
        #endregion
    }
}
