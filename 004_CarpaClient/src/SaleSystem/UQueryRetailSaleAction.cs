/*
 * Runs a date-bounded query page whose branch choice is managed by a BCGroupControl over the
 * BranchType radio list and the Branch selector. Initialize sets the branch defaults by operator
 * kind and keeps the select type of sBtype in step with the radio index. doStat validates dates
 * and branch, then refreshes the paged grid with the form's data. The doShowMx, doShowLine and
 * doCSMx handlers open follow-up pages in the MDI host with a copy of that data. OnOChildtypeClick
 * opens a child-type selector limited to the chosen parent type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaServer.SaleSystem.Proxy;
using CarpaClient.Selector;

namespace CarpaClient.SaleSystem
{
    /// <summary>
    /// 零售销售流水账控制动作集
    /// </summary>
    /// <remarks>
    /// 根据零售销售流水账窗体定义流水账控制动作集。
    /// 支持多分支零售销售流水账查询，查询某个分支或多个分支。
    /// </remarks>
    public class UQueryRetailSaleAction : 
        PageAction<UQueryRetailSaleForm, UQueryRetailSaleServiceProxy>
    {
        /// <summary>
        /// 指定要调用动作的销售流水账窗体初始化新的动作集实例
        /// </summary>
        /// <param name="form">销售流水账窗体</param>
        public UQueryRetailSaleAction(UQueryRetailSaleForm form)
            : base(form) { }

        /// <summary> 初始化动作集的新实例 </summary>
        public UQueryRetailSaleAction() { }

        /// <summary>创建窗体</summary>
        protected override UQueryRetailSaleForm CreateForm()
        {
            UQueryRetailSaleForm Form = Galbenia.Windows.Gaml.GamlReader.LoadForm<UQueryRetailSaleForm>(
                "SaleSystem/UQueryRetailSale.gaml"); 
            return Form;
        }

        /// <summary>
        /// 分支机构选择控件
        /// </summary>
        private XWSelectorEdit Branch;   

        /// <summary>
        /// 分支机构选择控件分组
        /// </summary>
        private BCGroupControl _BCGroup;

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();            
            // ctypeid and cfullname are read here only to become the default value and text of the
            // second branch control when the operator takes the IsJmOperator path.
            IHashObject data = Form.SaveData().Clone();
            string ctypeid = data.GetValue<string>("ctypeid");
            string cfullname = data.GetValue<string>("cfullname");
            // The group is built from the form's BranchGroup plus the names of the radio list and
            // the selector. Its controls are addressed below by index 0 and 1.
            _BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            //清除所关联选择框的值
            string relatebilldatecontrols = (Form.sBtype as Control).Name + "," + (Form.sKtype as Control).Name;
            // Both branch controls get the same comma-joined pair of control names, the names of
            // sBtype and sKtype, so picking a branch by either mode clears those two selectors.
            _BCGroup.TCControl_SetClearControls(0, relatebilldatecontrols);
            _BCGroup.TCControl_SetClearControls(1, relatebilldatecontrols);
            // Multiple selection is enabled on both controls, which matches the multi-branch query
            // the page supports.
            _BCGroup.TCControl_SetIsSelectMore(0, true);
            _BCGroup.TCControl_SetIsSelectMore(1, true);
            Branch = Form.FindControl<XWSelectorEdit>("Branch");
            RadioButtonList rdo = Form.FindControl("BranchType") as RadioButtonList;
            // The radio index picks the select type of sBtype: index 0 uses "6" and any other
            // index uses "32". The same pairing is repeated in the defaults below, so the selector
            // matches the starting choice before any Change event fires.
            rdo.Change += (sender, e) =>
                {
                    if (rdo.SelectedIndex == 0)
                    {
                        SelectorUtils.SetSelectorSelectType(Form.sBtype, "6");
                    }
                    else
                    {
                        SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                    }
                };
            // Operators that are not IsJmOperator start with a preset branch value and text and
            // the "6" select type.
            if (!AppUtils.IsJmOperator)
            {
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "6");
            }
            else
            {
                // IsJmOperator operators are locked to index 1. The radio list and control 1 are
                // disabled, and control 1 is filled with the ctypeid and cfullname read above, so
                // the branch cannot be changed.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, ctypeid);
                _BCGroup.TCControl_SetDefaultText(1, cfullname);
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
            }     
            // Picking a new parent type wipes the child type's value, text and the ochildfullname
            // field, so a child picked under the previous parent cannot survive the change.
            SelectorUtils.SetSelectorReturnEvent(Form.sOParenttype,
                (sender, e, selecteddata) =>
                {
                    Form.sOChildtype.Value = null;
                    Form.sOChildtype.Text = null;
                    Form.DataController.SetValue("ochildfullname", null);
                });
        }

        /// <summary>
        /// 统计
        /// </summary>
        /// <param name="sender">触发事件的对象</param>
        /// <param name="e">事件参数</param>
        internal void doStat(object sender, EventArgs e)
        {
            // The checks run in order, and each stops at the first failure with its own message:
            // the start date is missing, the end date is missing, the start is later than the end,
            // or the branch is empty.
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
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            // A missing Branch.Value shows the message as well.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
                return;
            }
            // The grid is cleared before the pager refreshes, so rows from an earlier query are
            // not left showing if the new one returns fewer.
            Form.GetControl<XWGrid>("grid").Clear();
            // The whole form data, with dates, branch and filters, becomes the pager's query
            // parameters.
            IHashObject data = Form.SaveData();
            Form.grid.Pager.Refresh(data);
        }

        /// <summary>
        /// 显示明细
        /// </summary>
        /// <param name="sender">触发事件的对象</param>
        /// <param name="e">事件参数</param>
        internal void doShowMx(object sender, EventArgs e)
        {
            PageAction SaleForDetail = new UQueryRetailSaleForBillDetailAction();
            IHashObject rdata = Form.grid.SelectedRowData;
            // Without a selected row nothing opens, although the detail action has already been
            // created.
            if (rdata == null) return;
            IHashObject data = Form.SaveData().Clone();
            // The branch check runs on the copied data, so the message appears before any page
            // opens.
            if (data["ctypeid"].ToString() == "") 
            {
                MessageBox.Show("分支机构为空！");
                Branch.Focus();
                return;
            }
            // The row's ptypeid and its display column ptypeid_pfullname are added to the copied
            // form data as ptypeid and pfullname, scoping the detail page to that item.
            data["ptypeid"] = rdata["ptypeid"];
            data["pfullname"] = rdata["ptypeid_pfullname"];
            SaleForDetail.PageParams = data;
            SaleForDetail.ExecuteMDI();
        }

        /// <summary>
        /// 查询某商品的某类单据明细帐
        /// </summary>
        /// <param name="sender">触发事件的对象</param>
        /// <param name="e">事件参数</param>
        internal void doShowLine(object sender, EventArgs e)
        {
            IHashObject rdata = Form.grid.SelectedRowData;
            // A selected row is required, though only the form's own data is passed on as page
            // parameters.
            if (rdata == null) return;
            PageAction SaleForLine = new UQueryRetailSaleForLineAction();
            IHashObject data = Form.SaveData().Clone();
            SaleForLine.PageParams = data;
            SaleForLine.ExecuteMDI();
        }

        /// <summary>
        /// 查询某商品的某类单据明细帐
        /// </summary>
        /// <param name="sender">触发事件的对象</param>
        /// <param name="e">事件参数</param>
        internal void doCSMx(object sender, EventArgs e)
        {
            IHashObject rdata = Form.grid.SelectedRowData;
            // As in doShowLine, the selected row only gates the call, and the page receives a copy
            // of the form data.
            if (rdata == null) return;
            PageAction SaleForDetail = new UQueryRetailSaleForDetailAction();
            IHashObject data = Form.SaveData().Clone();
            SaleForDetail.PageParams = data;
            SaleForDetail.ExecuteMDI();
        }

        /// <summary>
        /// 按某部门或类型查
        /// </summary>
        /// <param name="sender">触发事件的对象</param>
        /// <param name="e">事件参数</param>
        internal void OnOChildtypeClick(object sender, EventArgs e)
        {
            // A null value reads as empty, so the selector is not opened without a parent type.
            string parenttype = Convert.ToString(Form.sOParenttype.Value);
            // With no parent type chosen the click does nothing.
            if (string.IsNullOrEmpty(parenttype))
                return;
            // The selector is opened without a host control and is limited by parenttype as its
            // last argument. The result is written back by the callback.
            SelectorUtils.NoControlCallSelector(
                (sender1, e1, selecteddata) =>
                {
                    // An empty result, whether null or a zero returndatacount, leaves the current
                    // child value untouched.
                    if (selecteddata == null ||
                        selecteddata.GetValue<int>("returndatacount") == 0)
                        return;
                    // Only the first returned row is used. Its value is taken from the field named
                    // by returndisplayfield in the selector's result.
                    IList returndata = selecteddata.GetValue<IList>("returndata");
                    Form.sOChildtype.Value = (returndata[0] as IHashObject)
                        .GetValue<string>(selecteddata.GetValue<string>("returndisplayfield"));
                }, "O", "5", "", false, false, parenttype);
        }
    }
}
