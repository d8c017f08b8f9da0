/*
 * Binds a start date, an end date, a panel holding an eTypeid selector, and a confirm button. It
 * then wires only the confirm button's Click to doConfirm. The date editors and the selector get
 * no handlers here, so nothing reacts to their edits through this wiring.
 */
namespace CarpaClient.Stock {
    
    
    public class StockStatusDetailConditionForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.DateEdit startdate;
        
        internal Galbenia.Windows.Controls.DateEdit enddate;
        
        internal Galbenia.Windows.Controls.HPanel eTypeHPanel;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit eTypeid;
        
        internal Galbenia.Windows.Controls.Button confirm;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.eTypeHPanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("eTypeHPanel");
            this.eTypeid = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("eTypeid");
            this.confirm = base.GetControl<Galbenia.Windows.Controls.Button>("confirm");
            StockStatusDetailConditionAction _action = ((StockStatusDetailConditionAction)(this.Action));
            // The confirm click is the sole event this form hands to its action.
            this.confirm.Click += new System.EventHandler(_action.doConfirm);
        }
    }
}
