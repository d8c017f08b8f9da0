/*
 * Binds the single btnStock button and routes its Click to doStock on the form's action, which the
 * cast requires to be a StartOkGuide7Action.
 */
namespace CarpaClient.Service {
    
    
    public class StartOkGuide7Form : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.Button btnStock;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.btnStock = base.GetControl<Galbenia.Windows.Controls.Button>("btnStock");
            StartOkGuide7Action _action = ((StartOkGuide7Action)(this.Action));
            this.btnStock.Click += new System.EventHandler(_action.doStock);
        }
    }
}
