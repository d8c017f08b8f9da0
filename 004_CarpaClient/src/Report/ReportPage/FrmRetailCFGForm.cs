/*
 * Looks up the Confirm button by name and routes its Click to DoOK on the FrmRetailCFGAction held
 * in Action; the cast throws if Action is another type.
 */
namespace CarpaClient.Report.ReportPage
{
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using GraspControls;
    using System;
    using System.Windows;
    using System.Windows.Controls;

    public class FrmRetailCFGForm : Form
    {
        internal GraspButton Confirm;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.Confirm = base.GetControl<GraspButton>("Confirm");
            FrmRetailCFGAction action = (FrmRetailCFGAction) base.Action;
            this.Confirm.Click += new EventHandler(action.DoOK);
        }
    }
}
