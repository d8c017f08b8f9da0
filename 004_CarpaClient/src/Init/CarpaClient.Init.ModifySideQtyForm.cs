/*
 * Fetches one NumberEdit and a Confirm button, and runs ModifySideQtyAction.DoConfirmClick on
 * Confirm's Click. SideQty gets no handler, so its value is only read when that handler runs.
 */
using System;

namespace CarpaClient.Init {
    
    
    public class ModifySideQtyForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.NumberEdit SideQty;
        
        internal GraspControls.GraspButton Confirm;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.SideQty = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("SideQty");
            this.Confirm = this.GetControl<GraspControls.GraspButton>("Confirm");
            // The cast throws InvalidCastException unless Action is a ModifySideQtyAction.
            CarpaClient.Init.ModifySideQtyAction attachedAction = ((CarpaClient.Init.ModifySideQtyAction)(this.Action));
            this.Confirm.Click += new System.EventHandler(attachedAction.DoConfirmClick);
        }
    }
}
