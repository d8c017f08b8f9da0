/*
 * Looks up a radio-button list, a horizontal line and a Confirm button. It wires only the button's
 * Click to SelectModeAction.DoConfirmClick, so the chosen radio option is only read when that
 * handler runs.
 */
using System;

namespace CarpaClient.Bill.RetailBill {
    
    
    public class SelectModeForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.RadioButtonList rblHangorGet;
        
        internal Galbenia.Windows.Controls.HLine Line;
        
        internal GraspControls.GraspButton Confirm;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.rblHangorGet = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("rblHangorGet");
            this.Line = this.GetControl<Galbenia.Windows.Controls.HLine>("Line");
            this.Confirm = this.GetControl<GraspControls.GraspButton>("Confirm");
            // The cast throws InvalidCastException unless Action is a SelectModeAction.
            CarpaClient.Bill.RetailBill.SelectModeAction attachedAction = ((CarpaClient.Bill.RetailBill.SelectModeAction)(this.Action));
            this.Confirm.Click += new System.EventHandler(attachedAction.DoConfirmClick);
        }
    }
}
