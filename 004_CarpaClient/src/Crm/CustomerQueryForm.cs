namespace CarpaClient.Crm {
    
    
    /// <summary>
    /// CustomerQueryForm
    /// </summary>
    public class CustomerQueryForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// areaname
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit areaname;
        
        /// <summary>
        /// dateStart
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit dateStart;
        
        /// <summary>
        /// dateEnd
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit dateEnd;
        
        /// <summary>
        /// Connects the customer query screen to CustomerQueryAction. Only the unnamed button
        /// raises an event. The area and date fields are looked up for the action to read.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.areaname = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("areaname");
            this.dateStart = base.GetControl<Galbenia.Windows.Controls.DateEdit>("dateStart");
            this.dateEnd = base.GetControl<Galbenia.Windows.Controls.DateEdit>("dateEnd");
            Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The cast throws InvalidCastException if Action has another type.
            CustomerQueryAction action = ((CustomerQueryAction)(this.Action));
            button1.Click += new global::System.EventHandler(action.doConfirm);
        }
    }
}
