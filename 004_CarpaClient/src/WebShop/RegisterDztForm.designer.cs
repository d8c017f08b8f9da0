namespace CarpaClient.WebShop {
    public class RegisterDztForm : Galbenia.Windows.Controls.Form {
    
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            RegisterDztAction action = ((RegisterDztAction)(this.Action));
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(action.BtnClick);
        }
    }
}
