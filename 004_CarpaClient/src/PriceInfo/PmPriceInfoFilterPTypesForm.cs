/*
 * Fetches two hidden fields, a selector and a radio-button list into internal fields, and routes
 * the Click of the button under key __button1 to doConfirm on the PmPriceInfoFilterPTypesAction in
 * this.Action.
 */
#pragma warning disable 1591

namespace CarpaClient.PriceInfo {
    
    
    /// <summary>
    /// PmPriceInfoFilterPTypesForm
    /// </summary>
    public partial class PmPriceInfoFilterPTypesForm : global::Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField mptypeid;
        
        internal Galbenia.Windows.Controls.HiddenField hptypeid;
        
        /// <summary>
        /// Scategory and stopuse have no Change handlers here, so their values are only read by
        /// whatever uses these fields.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Scategory;
        
        internal Galbenia.Windows.Controls.RadioButtonList stopuse;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("Carpa", "0.1.0.0")]
        protected override void InitializeAction() {
            this.mptypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("mptypeid");
            this.hptypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("hptypeid");
            this.Scategory = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Scategory");
            this.stopuse = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("stopuse");
            Galbenia.Windows.Controls.Button __button = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The cast requires this.Action to be a PmPriceInfoFilterPTypesAction; another type
            // throws InvalidCastException before the confirm handler is subscribed.
            PmPriceInfoFilterPTypesAction __action = ((PmPriceInfoFilterPTypesAction)(this.Action));
            __button.Click += new System.EventHandler(__action.doConfirm);
        }
    }
}

#pragma warning restore 1591
