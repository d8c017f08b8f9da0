/*
 * Wires a short condition form. The scheme panel, grid and buttons, one selector edit and an OK
 * button are looked up by name into internal fields. Then the form's Action is cast to
 * AssetsCategoryConditionAction, and only btnOk's click is routed to it, through doConfirm.
 */
namespace CarpaClient.Base
{
    
    
    public class AssetsCategoryConditionForm : Galbenia.Windows.Controls.Form
    {
        
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        
        internal Galbenia.Windows.Controls.Button delectScheme;
        
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Stype;
        
        internal Galbenia.Windows.Controls.Button defaultScheme;
        
        internal Galbenia.Windows.Controls.Button btnOk;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            // Stype has no Change handler here; its value is held in a field for other code to
            // read.
            this.Stype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stype");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // If Action is of another type, this cast throws InvalidCastException and btnOk is
            // left without a handler.
            AssetsCategoryConditionAction imp = ((AssetsCategoryConditionAction)(this.Action));
            this.btnOk.Click += imp.doConfirm;
        }
    }
}
