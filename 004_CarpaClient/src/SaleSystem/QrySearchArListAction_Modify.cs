/*
 * Sets up the branch/unit filter group on the page and handles three buttons. Initialize wraps the
 * BranchType radio list and the Branch selector in a BCGroupControl. The radio's Change handler
 * switches the sBtype selector's select type. For IsJmOperator users the group is locked to the
 * login's own unit. ShowData refuses to query until a branch is chosen, then refreshes the grid
 * pager. ShowList and DetailBills open other page actions in MDI, passing form data or the grid's
 * last query parameters as page parameters.
 */
using System;
using System.Windows.Controls;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Net;
using Carpa.Collections;
using CarpaClient.Selector;
using CarpaClient.Controls;

using CarpaClient.SaleSystem;
using CarpaServer.SaleSystem.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.SaleSystem
{
    public partial class QrySearchArListAction : PageAction<QrySearchArListForm, QrySearchArListServiceProxy>
    {
        #region 变量
        /// <summary>
        /// Assigned in Initialize and read by ShowData's check, so ShowData depends on Initialize
        /// having run first.
        /// </summary>
        private XWSelectorEdit Branch;//机构
        /// <summary>
        /// 单位组件。
        /// </summary>
        private BCGroupControl _BCGroup;
        #endregion

        /// <summary>
        /// 方法[Initialize]，初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Only ctypeid and cfullname are read from this data. They are used in the
            // IsJmOperator branch as the fixed default for the group's second selector.
            IHashObject objLoginData = Form.SaveData().Clone();

            string defaultid = objLoginData.GetValue<string>("ctypeid");
            string defaultname = objLoginData.GetValue<string>("cfullname");

            //设置单位及机构的按钮显示
            _BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            //单位功能与原机构功能不同。单位是不选择且显示，机构反之。
            String _ClearControls = Form.sBtype.Name;
            // Index 0 and index 1 are both registered with the same single control name, sBtype.
            _BCGroup.TCControl_SetClearControls(0, _ClearControls);
            _BCGroup.TCControl_SetClearControls(1, _ClearControls);

            _BCGroup.TCControl_SetIsSelectLeaf(1, true);          //选【机构】人员时往叶节点

            Branch = Form.FindControl<XWSelectorEdit>("Branch");//原页面上的机构隐藏，这样提前找不到对象,必须放在构造函数后面。
            RadioButtonList rdo = Form.FindControl("BranchType") as RadioButtonList;
            // The handler only re-targets sBtype. Index 0 sets select type 30, and any other index
            // sets 32.
            rdo.Change += (sender, e) =>
            {
                if (rdo.SelectedIndex == 0)
                {   //选择单位
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
                }
                else
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                }
            };        //选机构时再改回来

            //按单位及机构加载
            if (!AppUtils.IsJmOperator)  //内部机构才能选择运营人员
            {
                // Other users get the group preset to value 00001, sBtype on type 30 (the same as
                // the handler's index-0 case), and the Branch list filtered by selfhelp=0.
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
                SelectorUtils.SetSelectorSqlForWhere(Branch, " and selfhelp=0");
            }
            else
            {
                // The radio and the second selector are disabled and index 1 is forced. That
                // selector is preset to the login's ctypeid and cfullname, so sBtype gets type 32
                // to match the handler's choice for index 1.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, defaultid);
                _BCGroup.TCControl_SetDefaultText(1, defaultname);
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
            }
        }
        #region 客户账龄明细
        /// <summary>
        /// Opens QrySearchARAction in MDI with the full current form data as page parameters.
        /// Unlike ShowData, it makes no branch check.
        /// </summary>
        internal void ShowList(object sender, System.EventArgs e)
        {
            PageAction pa = new QrySearchARAction();
            IHashObject objParams = Form.SaveData().Clone();
            pa.PageParams = objParams;
            pa.ExecuteMDI();
        }
        #endregion
        #region 统计客户欠款、账龄、账龄明细
        internal void ShowData(object sender, System.EventArgs e)
        {
            // Value is null-checked before ToString is called on it, so the order of the three
            // tests matters.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
                return;
            }
            // The ArTotalYS column's visibility follows includeYS. It is set before the refresh so
            // the new rows load into matching columns.
            Form.grid.Columns["ArTotalYS"].IsVisible = Form.includeYS.IsChecked;
            IHashObject objData = Form.SaveData();
            // Convert.ToString turns a null Filter value into an empty string, so Filter is always
            // present as a string.
            objData["Filter"] = Convert.ToString(Form.Filter.Value);

            // Old rows are cleared before the pager requests data with objData.
            Form.grid.Clear();
            Form.GetControl<DataGrid>("grid").Pager.Refresh(objData);
        }
        #endregion
        #region 查明细欠款单据
        internal void DetailBills(object sender, EventArgs e)
        {
            PageAction p = new CarpaClient.Account.ShouldPorRBillDetailAction();
            IHashObject dataRow = Form.grid.SelectedRowData;  //选中行的客户
            if (dataRow == null)
                return;
            // Starts from the parameters of the grid's last query rather than the form's current
            // inputs. The detail page then matches what was listed even if the filters were edited
            // since.
            IHashObject objParams = Form.grid.Pager.QueryParams.Clone();
            objParams["btypeid"] = dataRow["btypeid"];
            objParams["bfullname"] = dataRow["btypeid_bfullname"];
            objParams["flag"] = "YSKCX";
            // includeYS comes in as a bool and is passed on as 1 or 0. includeYF is always sent as
            // 0.
            objParams["includeYS"] = objParams.GetValue<bool>("includeYS") ? 1 : 0;
            objParams["includeYF"] = 0;
            p.PageParams = objParams;
            p.ExecuteMDI();
        }
        #endregion
    }
}
