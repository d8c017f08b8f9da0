/*
 * Form offering a choice drop-down, a list of bill types and a confirm button. Double-clicking a
 * VchType entry and clicking Confirm both call CopyBillAction.DoConfirm, so either gesture
 * confirms in the same way.
 */
using System.Windows;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Report
{
    public class CopyBillForm : Form
    {
        internal DropDownEdit Choose;
        internal ListBox VchType;
        internal GraspControls.GraspButton Confirm;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            Choose = GetControl<DropDownEdit>("Choose");
            VchType = GetControl<ListBox>("VchType");
            Confirm = GetControl<GraspControls.GraspButton>("Confirm");

            CopyBillAction action = (CopyBillAction)Action;
            VchType.DoubleClick += action.DoConfirm;
            Confirm.Click += action.DoConfirm;
        }

        public CopyBillForm()
        {
        }
    }
}
