/*
 * Binds a label, a VerCheck check box and an OK button, and sends the button's Click to
 * SetVerCodeAction.doOnClick. The check box raises no handler, so its state matters only where
 * something reads the field.
 */
namespace CarpaClient.Tray {
    
    
    public class SetVerCodeForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.Label Text;
        
        internal Galbenia.Windows.Controls.CheckBox VerCheck;
        
        internal Galbenia.Windows.Controls.Button BtnOk;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.Text = base.GetControl<Galbenia.Windows.Controls.Label>("Text");
            this.VerCheck = base.GetControl<Galbenia.Windows.Controls.CheckBox>("VerCheck");
            this.BtnOk = base.GetControl<Galbenia.Windows.Controls.Button>("BtnOk");
            SetVerCodeAction _action = ((SetVerCodeAction)(this.Action));
            this.BtnOk.Click += new System.EventHandler(_action.doOnClick);
        }
    }
}
