/*
 * Looks up a scheme panel, a scheme grid and four scheme buttons by name and stores them in
 * fields. It then attaches a single handler: the button registered as "__button1" calls doConfirm
 * on the form's action. The scheme controls get fields but no event handlers in this method, so
 * this wiring gives them no behaviour of their own.
 */
namespace CarpaClient.Serial {
    
    
    public class LendSerialDealInputForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        
        internal Galbenia.Windows.Controls.Button delectScheme;
        
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        
        internal Galbenia.Windows.Controls.Button defaultScheme;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            Galbenia.Windows.Controls.Button _ButtonButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The cast fixes this form to LendSerialDealInputAction. Any other action type throws
            // InvalidCastException here, after the fields are set but before the Click handler
            // exists.
            LendSerialDealInputAction _action = ((LendSerialDealInputAction)(this.Action));
            _ButtonButton.Click += new System.EventHandler(_action.doConfirm);
        }
    }
}
