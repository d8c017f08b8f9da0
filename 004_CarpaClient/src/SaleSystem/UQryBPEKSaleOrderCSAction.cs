/*
 * Drives a sale-order query form whose results depend on a branch choice made through a
 * BCGroupControl built from the form's BranchGroup, BranchType radio list and Branch selector.
 * Initialize wires the branch group, makes the customer selector's type follow the radio choice,
 * and presets or locks the branch depending on AppUtils.IsJmOperator. doStat validates the dates
 * and the branch, then refreshes the grid's pager with a snapshot of the form values. Initialize
 * has to run before doStat, because doStat dereferences the Branch field that Initialize assigns.
 */
using System;
using System.Windows.Automation;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;
using CarpaClient.SysUtils;
using CarpaServer.SaleSystem.Proxy;

namespace CarpaClient.SaleSystem
{
    public class UQryBPEKSaleOrderCSAction : PageAction<UQryBPEKSaleOrderCSForm, UQryBPEKSaleOrderCSServiceProxy>
    {
        private XWSelectorEdit Branch;
        public override void Initialize()
        {
            base.Initialize();
            // Takes ctypeid and cfullname from a copy of the form data before the branch group is
            // built; they are later used as the locked branch's default value and text.
            IHashObject userCtrlValues = Form.SaveData().Clone();
            string ctypeid = userCtrlValues.GetValue<string>("ctypeid");
            string cfullname = userCtrlValues.GetValue<string>("cfullname");
            _BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            // The names of the customer, sKtype and employee controls are joined with commas and
            // registered for both branch-group entries, 0 and 1.
            string clearControlNames = ((System.Windows.FrameworkElement)Form.sBtype).Name + "," + ((System.Windows.FrameworkElement)Form.sKtype).Name + "," + ((System.Windows.FrameworkElement)Form.Employee).Name;
            _BCGroup.TCControl_SetClearControls(0, clearControlNames);
            _BCGroup.TCControl_SetClearControls(1, clearControlNames);
            Branch = Form.FindControl<XWSelectorEdit>("Branch");
            var rdo = Form.FindControl("BranchType") as RadioButtonList;
            // Radio index 0 sets the customer selector type to "30"; any other index sets "32".
            // These are the same codes the two startup branches below apply.
            rdo.Change += delegate
                {
                    if (rdo.SelectedIndex == 0)
                    {
                        SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
                    }
                    else
                    {
                        SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");

                    }
                };
            if (!AppUtils.IsJmOperator)
            {
                // Non-IsJmOperator users get the branch preset to "00001" and the type-"30"
                // customer selector.
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构"); //不是加盟商，不能选择其他机构进行查询
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
            }

            else
            {
                // IsJmOperator users have the radio list disabled and set to index 1, and entry 1
                // disabled and defaulted to their own ctypeid and cfullname.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, ctypeid);
                _BCGroup.TCControl_SetDefaultText(1, cfullname);
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
            }

        }

        /// <summary>
        /// Checks run in order, and only the first failure shows a message. A start date later than
        /// the end date is rejected, but equal dates pass. An empty branch text or value also
        /// focuses the selector. The grid is cleared before the pager refresh, so an old result
        /// never stays on screen behind a new query.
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
                return;
            }
            else
            {
                Form.GetControl<XWGrid>("grid").Clear();
                IHashObject queryParams = Form.SaveData().Clone();
                Form.grid.Pager.Refresh(queryParams);

            }
        }
        public UQryBPEKSaleOrderCSAction(UQryBPEKSaleOrderCSForm form)
            : base(form)
        {
        }

        public UQryBPEKSaleOrderCSAction()
        {
        }

        /// <summary>
        /// The form layout is loaded from the SaleSystem/UQryBPEKSaleOrderCS.gaml resource.
        /// </summary>
        protected override UQryBPEKSaleOrderCSForm CreateForm()
        {
            return GamlReader.LoadForm<UQryBPEKSaleOrderCSForm>("SaleSystem/UQryBPEKSaleOrderCS.gaml");
        }

        /// <summary>
        /// Stays null until Initialize assigns it.
        /// </summary>
        private BCGroupControl _BCGroup;
    }
}
