/*
 * Binds a hidden UserID field and one button, then sends that button's Click to the
 * StartOkGuide13Action's doIniCSWS handler. UserID gets no handler and is reachable only through
 * its field.
 */
namespace CarpaClient.Service {
    
    
    public class StartOkGuide13Form : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField UserID;
        
        internal Galbenia.Windows.Controls.Button btnCOMMISSIONSTOCKSTART;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.UserID = base.GetControl<Galbenia.Windows.Controls.HiddenField>("UserID");
            this.btnCOMMISSIONSTOCKSTART = base.GetControl<Galbenia.Windows.Controls.Button>("btnCOMMISSIONSTOCKSTART");
            StartOkGuide13Action _action = ((StartOkGuide13Action)(this.Action));
            this.btnCOMMISSIONSTOCKSTART.Click += new System.EventHandler(_action.doIniCSWS);
        }
    }
}
