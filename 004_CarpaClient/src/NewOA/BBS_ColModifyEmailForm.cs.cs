/*
 * Fetches the email text edit and the edit button, and sends the button's click to doEdit.
 */
namespace CarpaClient.NewOA {
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    
    
    public class BBS_ColModifyEmailForm : Form {
        
        internal TextEdit tEmail;

        internal Button btnedit;

        [DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.tEmail = this.GetControl < TextEdit > ("tEmail");
            this.btnedit = this.GetControl < Button > ("btnedit");
            BBS_ColModifyEmailAction action;
            // Throws InvalidCastException if Action is not a BBS_ColModifyEmailAction.
            action = ((BBS_ColModifyEmailAction)(this.Action));
            this.btnedit.Click += new System.EventHandler(action.doEdit);
        }
    }
}
