/*
 * Fetches this form's controls into internal fields and wires exactly one event: the Click of the
 * button under key __button1, which calls doConfirm on the DeliveryTreeListInputAction in
 * this.Action. The scheme grid and buttons, the date editors and the four selectors are only
 * fetched. No handler is attached to any of them in this method, so code that needs their values
 * reads them through these internal fields.
 */
#pragma warning disable 1591

namespace CarpaClient.Pos {
    
    
    /// <summary>
    /// DeliveryTreeListInputForm
    /// </summary>
    public partial class DeliveryTreeListInputForm : global::Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        
        /// <summary>
        /// SchemeGrid is a plain DataGrid, not the XWGrid used elsewhere, and no grid event is
        /// subscribed on it here.
        /// </summary>
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        
        /// <summary>
        /// saveAsScheme, delectScheme, showScheme and defaultScheme all lack a Click subscription
        /// in InitializeAction, so clicking them does not reach the action through this class.
        /// </summary>
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        
        internal Galbenia.Windows.Controls.Button delectScheme;
        
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        
        /// <summary>
        /// startdate and enddate are two independent editors with no Change handlers here.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit startdate;
        
        internal Galbenia.Windows.Controls.DateEdit enddate;
        
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit ptypecategory;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit ptype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit etype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit dtypeFullName;
        
        internal Galbenia.Windows.Controls.Button defaultScheme;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("Carpa", "0.1.0.0")]
        protected override void InitializeAction() {
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.ptypecategory = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypecategory");
            this.ptype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptype");
            this.etype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etype");
            this.dtypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dtypeFullName");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // The confirm button lives only in this local, so it cannot be reached through a field
            // later. Its Click subscription is the sole link this class keeps to it.
            Galbenia.Windows.Controls.Button __button = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The cast requires this.Action to be a DeliveryTreeListInputAction; any other type
            // throws InvalidCastException before doConfirm is attached.
            DeliveryTreeListInputAction __action = ((DeliveryTreeListInputAction)(this.Action));
            __button.Click += new System.EventHandler(__action.doConfirm);
        }
    }
}

#pragma warning restore 1591
