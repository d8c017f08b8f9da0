/*
 * Fetches a title label, a NumberEdit named inputWight and two buttons, and sends the buttons to a
 * FrmGetWeightAction. BtnInput runs DoInput and BtnOK runs DoOK. The number field has no event of
 * its own subscribed, so it is only read or written by those handlers.
 */
using System;

namespace CarpaClient.Other {
    
    
    public class FrmGetWeightForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.Label PageTitle;
        
        internal Galbenia.Windows.Controls.NumberEdit inputWight;
        
        internal GraspControls.GraspButton BtnInput;
        
        internal GraspControls.GraspButton BtnOK;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.PageTitle = this.GetControl<Galbenia.Windows.Controls.Label>("PageTitle");
            this.inputWight = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("inputWight");
            this.BtnInput = this.GetControl<GraspControls.GraspButton>("BtnInput");
            this.BtnOK = this.GetControl<GraspControls.GraspButton>("BtnOK");
            // The cast throws InvalidCastException unless Action is a FrmGetWeightAction.
            CarpaClient.Other.FrmGetWeightAction attachedAction = ((CarpaClient.Other.FrmGetWeightAction)(this.Action));
            this.BtnInput.Click += new System.EventHandler(attachedAction.DoInput);
            this.BtnOK.Click += new System.EventHandler(attachedAction.DoOK);
        }
    }
}
