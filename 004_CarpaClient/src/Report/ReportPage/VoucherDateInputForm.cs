/*
 * Looks up the tDate date edit into an internal field. It routes the Click of the button named
 * __graspButton1, held only in a local, to DoOK on the VoucherDateInputAction taken from Action.
 */
namespace CarpaClient.Report.ReportPage
{
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using GraspControls;
    using System;
    using System.Windows;
    using System.Windows.Controls;

    public class VoucherDateInputForm : Form
    {
        internal GraspDateEdit tDate;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.tDate = base.GetControl<GraspDateEdit>("tDate");
            GraspButton okButton = base.GetControl<GraspButton>("__graspButton1");
            VoucherDateInputAction action = (VoucherDateInputAction) base.Action;
            okButton.Click += new EventHandler(action.DoOK);
        }
    }
}
