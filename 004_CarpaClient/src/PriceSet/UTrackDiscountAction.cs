/*
 * Sets up a client price-tracking page and runs its query and delete commands. Initialize reads
 * the form's current data and the server context's "mode", then configures the branch-group
 * selectors and the sBtype selector: labels, locked radio choices, default values and select-type
 * filters. The result depends on mode and on whether the operator is AppUtils.IsJmOperator. A
 * Change handler on the "BranchType" radio list keeps sBtype's select type in step with the radio
 * choice after startup. doConfirm checks the branch and the date range, then refreshes the grid
 * pager with the form data, and doDelete removes the selected row through the service.
 */
using System;

using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Selector;
using CarpaServer.PriceSet.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Controls;
using CarpaClient.SysUtils;
using CarpaServer;
using DalreMex.Base;
using DalreMex.SysUtils;
using System.Windows.Controls;
using CarpaClient;
using Carpa.Net;

namespace CarpaClient.PriceSet
{
    /// <summary>
    /// 客户价格跟踪
    /// </summary>
    public class UTrackDiscountAction : PageAction<UTrackDiscountForm, UTrackDiscountServiceProxy>
    {

        /// <summary>
        /// Found by name in Initialize, so Initialize must run before doConfirm, which refuses to
        /// query unless this selector holds a non-empty text and value.
        /// </summary>
        private XWSelectorEdit Branch;

        /// <summary>
        /// Built over the form's BranchGroup with the "BranchType" radio list and the "Branch"
        /// selector; the index passed to its TCControl_ methods picks which of its selectors is
        /// addressed.
        /// </summary>
        private Selector.BCGroupControl _BCGroup;

        public override void Initialize()
        {

            base.Initialize();

            // The type id and full name read here are used only in the IsJmOperator branch, as the
            // locked default of selector 1.
            var _taskHead = base.Form.SaveData().Clone();
            string tmpTypeId = _taskHead.GetValue<string>("ctypeid");
            string tmpFullName = _taskHead.GetValue<string>("cfullname");
            // Every branch below compares against "1", "2" or "3"; any other mode value leaves the
            // label, radio state and select types at whatever the form already had.
            string mode = (ServerContext["mode"]).ToString();
            _BCGroup = new Selector.BCGroupControl(base.Form, base.Form.BranchGroup, "BranchType", "Branch");

            string name = base.Form.sBtype.Name;

            _BCGroup.TCControl_SetClearControls(0, name);   //设置业态选择框值为空
            _BCGroup.TCControl_SetClearControls(1, name);   //设置机构选择框值为空

            Branch = base.Form.FindControl<XWSelectorEdit>("Branch");
            if (mode == "1")
                _BCGroup.TCControl_SetLabel("采购机构");
            if (mode == "2")
                _BCGroup.TCControl_SetLabel("销售机构");
            if (mode == "3")
                _BCGroup.TCControl_SetLabel("收货机构");
            if (mode == "1")
            {
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(0);
            }
            if (mode == "3")
            {
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                XWSelectorEdit tempControlA = base.Form.FindControl("sBtype") as XWSelectorEdit;
                tempControlA.IsEnabled = false;
            }

            if (mode == "2")
            {
                _BCGroup.TCControl_SetSelectType(0, "SELECTTYPE=11|ISQUICKQUERY=1");
            }

            // The handler runs only when the radio choice changes, which is why the same
            // mode-to-select-type mapping is also applied once directly below for the starting
            // state.
            var temp = base.Form.FindControl("BranchType") as RadioButtonList;

            temp.Change += delegate
            {
                // Index 0 chooses the select type from mode ("1" gives "1", "2" gives "2", "3"
                // gives "8") and adds the selfhelp=0 filter; any other index sets "32".
                if (temp.SelectedIndex == 0)
                {
                    switch (mode)
                    {
                        case "1":
                            SelectorUtils.SetSelectorSelectType(base.Form.sBtype, "1");
                            break;
                        case "2":
                            SelectorUtils.SetSelectorSelectType(base.Form.sBtype, "2");
                            break;
                        case "3":
                            SelectorUtils.SetSelectorSelectType(base.Form.sBtype, "8");
                            break;
                    }
                    SelectorUtils.SetSelectorSqlForWhere(base.Form.sBtype, "and selfhelp=0 ");

                }
                else
                {
                    SelectorUtils.SetSelectorSelectType(base.Form.sBtype, "32");
                }
            };

            // For a non-IsJmOperator operator, mode "3" gets the "00004" default without the
            // selfhelp=0 filter, while modes "1" and "2" get "00001" and the filter on both Branch
            // and sBtype.
            if (!AppUtils.IsJmOperator)
            {
                if (mode == "3")
                    _BCGroup.TCControl_SetValueAndText("00004", "加盟机构");
                else
                {
                    _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
                    SelectorUtils.SetSelectorSqlForWhere(Branch, "and selfhelp=0 ");
                    SelectorUtils.SetSelectorSqlForWhere(base.Form.sBtype, "and selfhelp=0 ");
                }

                switch (mode)
                {
                    case "1":
                        SelectorUtils.SetSelectorSelectType(base.Form.sBtype, "1");
                        break;
                    case "2":
                        SelectorUtils.SetSelectorSelectType(base.Form.sBtype, "2");
                        break;
                    case "3":
                        SelectorUtils.SetSelectorSelectType(base.Form.sBtype, "8");
                        break;
                }
            }
            else
            {
                // These calls come after the mode-specific ones above, so for an IsJmOperator
                // operator the radio ends at index 1 and disabled whatever the mode, and sBtype
                // uses "32", the same as the handler's non-zero branch.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, tmpTypeId);
                _BCGroup.TCControl_SetDefaultText(1, tmpFullName);
                SelectorUtils.SetSelectorSelectType(base.Form.sBtype, "32");
            }

        }


        internal void doDelete(object sender, System.EventArgs e)
        {
            var data = base.Form.grid.SelectedRowData;
            // With no row selected the method returns at once, with no prompt.
            if (data == null) return;
            MessageBoxConfirm.ConfirmOk("确认是删除吗", delegate()
            {
                base.Service.Del(data, delegate(bool success)
                {
                    if (!success)
                    {
                        Galbenia.Windows.Common.MessageBox.Show("删除失败");
                    }
                    // The pager is refreshed inside the service callback in both outcomes, so the
                    // grid reloads after a failed delete as well.
                    base.Form.grid.Pager.Refresh();
                });
            });
        }

        internal void doConfirm(object sender, System.EventArgs e)
        {
            // Text and Value are both checked, so a selector showing text but holding a null or
            // empty value still blocks the query.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString()=="")
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择机构后再查询！");
                Branch.Focus();
                return;
            }

            var _taskHead = base.Form.SaveData().Clone();

            // Only a start date strictly after the end date is rejected; equal dates pass.
            UIUtils.CheckError(_taskHead.GetValue<DateTime>("startDate") > _taskHead.GetValue<DateTime>("endDate"), "开始日期不能大于结束日期");

            // The form's data snapshot is passed as the pager's query parameters.
            base.Form.grid.Pager.Refresh(_taskHead);
        }

        public UTrackDiscountAction(UTrackDiscountForm form) : base(form)
        {

        }

        public UTrackDiscountAction()
        {

        }

        protected override UTrackDiscountForm CreateForm()
        {
            // The form layout comes from the gaml resource at this path rather than being built in
            // code.
            return GamlReader.LoadForm<UTrackDiscountForm>("PriceSet/UTrackDiscount.gaml");
        }
    }
}
