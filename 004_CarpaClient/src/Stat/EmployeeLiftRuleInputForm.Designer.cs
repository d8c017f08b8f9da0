namespace CarpaClient.Stat {
    using Galbenia.Windows.Controls;
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    
    
    public partial class EmployeeLiftRuleInputForm : Form {
        
        internal VPanel schemePanel;
        
        internal DataGrid SchemeGrid;
        
        internal Button saveAsScheme;
        
        internal Button delectScheme;
        
        internal SpeedButton showScheme;
        
        internal Button defaultScheme;

        internal Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.schemePanel = this.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Button>("delectScheme");
            this.showScheme = this.GetControl<SpeedButton>("showScheme");
            this.defaultScheme = this.GetControl<Button>("defaultScheme");
            this.btnOk = this.GetControl<Button>("btnOk");
            EmployeeLiftRuleInputAction that = ((EmployeeLiftRuleInputAction)(base.Action));
            this.btnOk.Click += that.doConfirm;
        }
    }
}
