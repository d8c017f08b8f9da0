/*
 * Binds three text editors and a drop-down to fields and sends a click on the unnamed "__button1"
 * to doOK on the UFOReportInfoAction. None of the editors has a change handler, so edits take
 * effect only through whatever reads these fields.
 */
namespace CarpaClient.UFO {
    
    
    public class UFOReportInfoForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.TextEdit name;
        
        internal Galbenia.Windows.Controls.TextEdit createetype;
        
        internal Galbenia.Windows.Controls.DropDownEdit drpIsShare;
        
        internal Galbenia.Windows.Controls.TextEdit model;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.name = base.GetControl<Galbenia.Windows.Controls.TextEdit>("name");
            this.createetype = base.GetControl<Galbenia.Windows.Controls.TextEdit>("createetype");
            this.drpIsShare = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("drpIsShare");
            this.model = base.GetControl<Galbenia.Windows.Controls.TextEdit>("model");
            // This button has no field; after setup it is reachable only through the handler
            // attached below.
            Galbenia.Windows.Controls.Button _ButtonButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            UFOReportInfoAction _action = ((UFOReportInfoAction)(this.Action));
            _ButtonButton.Click += new System.EventHandler(_action.doOK);
        }
    }
}
