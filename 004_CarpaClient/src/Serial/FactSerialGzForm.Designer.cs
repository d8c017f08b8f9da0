namespace CarpaClient.Serial {
    
    
    public class FactSerialGzForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField hModal;
        
        internal Galbenia.Windows.Controls.TextEdit serial;
        
        internal Galbenia.Windows.Controls.CheckBox chk;
        
        internal Galbenia.Windows.Controls.Button btnSearch;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit etypeFullName;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit dtypeFullName;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit ktypeFullName;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit ptypeFullName;
        
        internal Galbenia.Windows.Controls.Label iniLabel;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.hModal = this.GetControl<Galbenia.Windows.Controls.HiddenField>("hModal");
            this.serial = this.GetControl<Galbenia.Windows.Controls.TextEdit>("serial");
            this.chk = this.GetControl<Galbenia.Windows.Controls.CheckBox>("chk");
            this.btnSearch = this.GetControl<Galbenia.Windows.Controls.Button>("btnSearch");
            this.etypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etypeFullName");
            this.dtypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dtypeFullName");
            this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.ktypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeFullName");
            this.ptypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeFullName");
            this.iniLabel = this.GetControl<Galbenia.Windows.Controls.Label>("iniLabel");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            CarpaClient.Serial.FactSerialGzAction __action_temp = ((CarpaClient.Serial.FactSerialGzAction)(this.Action));
            this.Loaded += new System.EventHandler(__action_temp.doFormLoaded);
            this.btnSearch.Click += new System.EventHandler(__action_temp.doSearch);
            this.grid.RowDoubleClick += new System.EventHandler(__action_temp.doShowBill);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(__action_temp.doRowMouseEnter);
            __button1.Click += new System.EventHandler(__action_temp.doShowBill);
        }
    }
}
