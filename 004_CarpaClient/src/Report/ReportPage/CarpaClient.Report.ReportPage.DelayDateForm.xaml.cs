/*
 * Binds a label, a date edit and a confirm button, and sends only the form's Loading event to
 * DelayDateAction.DoLoading.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient.Common;

namespace CarpaClient.Report.ReportPage
{
    public class DelayDateForm : Form
    {
        internal Galbenia.Windows.Controls.Label OldDate;
        internal GraspControls.GraspDateEdit DelayDate;
        internal GraspControls.GraspButton BtnConfirm;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // OldDate, DelayDate and BtnConfirm are stored as internal fields, so other code in
            // the assembly can read or wire them.
            this.OldDate = base.GetControl<Galbenia.Windows.Controls.Label>("OldDate");this.DelayDate = base.GetControl<GraspControls.GraspDateEdit>("DelayDate");this.BtnConfirm = base.GetControl<GraspControls.GraspButton>("BtnConfirm");
            DelayDateAction action = (DelayDateAction)this.Action;
            this.Loading += new EventHandler(action.DoLoading);
        }
    }
}
