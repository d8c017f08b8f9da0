namespace CarpaClient.Sale {
    
    
    public class SaleOrderNotCompleteQueryForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        
        internal Galbenia.Windows.Controls.Button delectScheme;
        
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        
        internal Galbenia.Windows.Controls.DateEdit startdate;
        
        internal Galbenia.Windows.Controls.DateEdit enddate;
        
        internal Galbenia.Windows.Controls.DateEdit reachstartdate;
        
        internal Galbenia.Windows.Controls.DateEdit reachenddate;
        
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit ptypecategory;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit ptypeFullName;
        
        internal Galbenia.Windows.Controls.Button defaultScheme;
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.reachstartdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("reachstartdate");
            this.reachenddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("reachenddate");
            this.stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.ptypecategory = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypecategory");
            this.ptypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeFullName");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            CarpaClient.Sale.SaleOrderNotCompleteQueryAction __action_temp = ((CarpaClient.Sale.SaleOrderNotCompleteQueryAction)(this.Action));
            __button1.Click += new System.EventHandler(__action_temp.doConfirm);
        }
    }
}
