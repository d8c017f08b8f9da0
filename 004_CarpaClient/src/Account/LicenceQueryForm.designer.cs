namespace CarpaClient.Account {
    
    
    public partial class LicenceQueryForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HPanel Hstype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Stock;
        
        internal Galbenia.Windows.Controls.DropDownEdit softType;
        
        internal Galbenia.Windows.Controls.Button query;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.Label infoRed;
        
        internal Galbenia.Windows.Controls.Label infoBlue;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.Hstype = this.GetControl<Galbenia.Windows.Controls.HPanel>("Hstype");
            this.Employee = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.Btype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
            this.Stock = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stock");
            this.softType = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("softType");
            this.query = this.GetControl<Galbenia.Windows.Controls.Button>("query");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.infoRed = this.GetControl<Galbenia.Windows.Controls.Label>("infoRed");
            this.infoBlue = this.GetControl<Galbenia.Windows.Controls.Label>("infoBlue");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            CarpaClient.Account.LicenceQueryAction act = ((CarpaClient.Account.LicenceQueryAction)(this.Action));
            this.query.Click+= new System.EventHandler(act.doQuery);
            this.grid.RowRendering+= new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(act.onRendring);
            __button1.Click+= new System.EventHandler(act.doMerge);
            __button2.Click+= new System.EventHandler(act.doGenerate);
            __button3.Click+= new System.EventHandler(act.doAccountMaintaince);
        }
    }
}
