#pragma warning disable 1591

namespace CarpaClient.Account {
    
    
    /// <summary>
    /// AccountDzsmForm
    /// </summary>
    public class AccountDzsmForm : global::Galbenia.Windows.Controls.Form {
        
        internal global::Galbenia.Windows.Controls.HiddenField billnumberid;
        
        internal global::Galbenia.Windows.Controls.HiddenField btypeid;
        
        internal global::Galbenia.Windows.Controls.MemoEdit dzsm;
        
        internal global::Galbenia.Windows.Controls.Button btnOk;
        
        /// <summary>
        /// InitializeAction
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.billnumberid = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("billnumberid");
            this.btypeid = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("btypeid");
            this.dzsm = this.GetControl<global::Galbenia.Windows.Controls.MemoEdit>("dzsm");
            this.btnOk = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnOk");
            // The cast throws if Action is not an AccountDzsmAction, so this form only works when
            // paired with that action type.
            AccountDzsmAction @__binder = ((AccountDzsmAction)(this.Action));
            this.btnOk.Click += new global::System.EventHandler(@__binder.doConfirm);
        }
    }
}
#pragma warning restore 1591
