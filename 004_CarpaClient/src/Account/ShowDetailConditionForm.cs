/*
 * Fills fields for two radio buttons, a detail check box and a confirm button from the named
 * controls, then sends the confirm click to the action's doConfirm.
 */
#pragma warning disable 1591

namespace CarpaClient.Account {
    
    
    public class ShowDetailConditionForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.RadioButton id0;
        
        internal Galbenia.Windows.Controls.RadioButton id1;
        
        internal Galbenia.Windows.Controls.CheckBox IsDetail;
        
        internal Galbenia.Windows.Controls.Button btnOK;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.id0 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("id0");
            this.id1 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("id1");
            this.IsDetail = this.GetControl<Galbenia.Windows.Controls.CheckBox>("IsDetail");
            this.btnOK = this.GetControl<Galbenia.Windows.Controls.Button>("btnOK");
            // The field assignments come first, so id0, id1, IsDetail and btnOK are already set on
            // this form before any click can reach doConfirm.
            CarpaClient.Account.ShowDetailConditionAction action = ((CarpaClient.Account.ShowDetailConditionAction)(this.Action));
            this.btnOK.Click += new System.EventHandler(action.doConfirm);
        }
    }
}

#pragma warning restore 1591
