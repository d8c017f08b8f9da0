/*
 * Fetches two labels, a check box and an OK button by name and routes only the button's Click to
 * DoOK on TradProLAccAction, so toggling CKStart raises no event handled here.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;
namespace CarpaClient.Report.ReportPage
{
    public class TradProLAccForm : Form
    {
        internal Label Message;
        internal Label Period;
        internal CheckBox CKStart;
        internal GraspButton OkBut;
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.Message = this.GetControl<Label>("Message");
            this.Period = this.GetControl<Label>("Period");
            this.CKStart = this.GetControl<CheckBox>("CKStart");
            this.OkBut = this.GetControl<GraspButton>("OkBut");
            TradProLAccAction action = (TradProLAccAction)this.Action;
            this.OkBut.Click += new EventHandler(action.DoOK);
        }
    }
}
