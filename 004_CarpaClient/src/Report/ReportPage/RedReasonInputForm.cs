/*
 * Binds the RedReason memo edit and a confirm button, then routes the button's Click to
 * RedReasonInputAction.DoConfirmClick. RedReason stays in an internal field, so code in this
 * assembly can read it.
 */
namespace CarpaClient.Report.ReportPage
{
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using GraspControls;
    using System;
    using System.Windows;
    using System.Windows.Controls;

    public class RedReasonInputForm : Form
    {
        internal GraspMemoEdit RedReason;
        internal GraspButton ConfirmBtn;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.RedReason = base.GetControl<GraspMemoEdit>("RedReason");
            this.ConfirmBtn = base.GetControl<GraspButton>("ConfirmBtn");
            RedReasonInputAction action = (RedReasonInputAction) base.Action;
            this.ConfirmBtn.Click += new EventHandler(action.DoConfirmClick);
        }
    }
}
