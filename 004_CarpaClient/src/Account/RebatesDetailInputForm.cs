/*
 * Wires the rebate detail input form: the scheme controls, two date edits and a panel of five
 * selector edits are looked up by name and stored in internal fields. The form's Action is then
 * cast to RebatesDetailInputAction. Only one control gets a handler here: _button1, whose click is
 * routed to doConfirm. Every other control is left without events in this method and is held in a
 * field where other code in the assembly can read it.
 */
namespace CarpaClient.Account
{
    
    
    public class RebatesDetailInputForm : Galbenia.Windows.Controls.Form
    {
        
        /// <summary>
        /// The scheme panel, grid and buttons are fetched into fields with no handlers attached
        /// here.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        
        internal Galbenia.Windows.Controls.Button delectScheme;
        
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        
        internal Galbenia.Windows.Controls.DateEdit startdate;
        
        internal Galbenia.Windows.Controls.DateEdit enddate;
        
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit dtypeFullName;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit dealbfullname;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit bfullname;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit ptype;
        
        internal Galbenia.Windows.Controls.Button defaultScheme;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            // None of these selector edits has a Change handler, so editing one triggers nothing
            // routed by this form.
            this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.dtypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dtypeFullName");
            this.dealbfullname = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dealbfullname");
            this.bfullname = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("bfullname");
            this.ptype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptype");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // _button1 is held only in a local; apart from the subscription below, this method
            // keeps no reference to it.
            Galbenia.Windows.Controls.Button _button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The cast throws InvalidCastException if Action is of another type, before any
            // handler is attached.
            RebatesDetailInputAction imp = ((RebatesDetailInputAction)(this.Action));
            _button1.Click += imp.doConfirm;
        }
    }
}
