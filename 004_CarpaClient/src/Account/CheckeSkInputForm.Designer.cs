namespace CarpaClient.Account {
    using Galbenia.Windows.Controls;
    
    
    public class CheckeSkInputForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.Label repLabel;
        
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        
        internal Galbenia.Windows.Controls.Button delectScheme;
        
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        
        internal Galbenia.Windows.Controls.HPanel showYear;
        
        internal Galbenia.Windows.Controls.DateEdit startdate;
        
        internal Galbenia.Windows.Controls.DateEdit enddate;
        
        internal Galbenia.Windows.Controls.VPanel stypePanel;
        
        internal Galbenia.Windows.Controls.DropDownEdit accurrency;
        
        internal Galbenia.Windows.Controls.Button defaultScheme;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.repLabel = this.GetControl<Galbenia.Windows.Controls.Label>("repLabel");
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.showYear = this.GetControl<Galbenia.Windows.Controls.HPanel>("showYear");
            this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.stypePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("stypePanel");
            this.accurrency = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("accurrency");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            CheckeSkInputAction action = ((CheckeSkInputAction)(this.Action));
            __button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
