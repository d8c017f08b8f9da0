namespace CarpaClient.Invoice {
    
    
    public partial class InVoiceXsConditionInputForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField bTypeLx;
        
        internal Galbenia.Windows.Controls.HiddenField type;
        
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        
        internal Galbenia.Windows.Controls.Button delectScheme;
        
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        
        internal Galbenia.Windows.Controls.DropDownEdit Dropfplx;
        
        internal Galbenia.Windows.Controls.DropDownEdit Dropbusinesstype;
        
        internal Galbenia.Windows.Controls.DropDownEdit Dropbillstate;
        
        internal Galbenia.Windows.Controls.Button defaultScheme;
        
        internal Galbenia.Windows.Controls.Button btnOk;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.bTypeLx = this.GetControl<Galbenia.Windows.Controls.HiddenField>("bTypeLx");
            this.type = this.GetControl<Galbenia.Windows.Controls.HiddenField>("type");
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.Dropfplx = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Dropfplx");
            this.Dropbusinesstype = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Dropbusinesstype");
            this.Dropbillstate = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Dropbillstate");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            CarpaClient.Invoice.InVoiceXsConditionInputAction act = ((CarpaClient.Invoice.InVoiceXsConditionInputAction)(this.Action));
            this.Loaded+= new System.EventHandler(act.doloaded);
            this.Dropbusinesstype.DataBind+= new System.EventHandler(act.dobusinesstypeChange);
            this.Dropbusinesstype.Change+= new System.EventHandler(act.dobusinesstypeChange);
            this.btnOk.Click+= new System.EventHandler(act.doConfirm);
        }
    }
}
