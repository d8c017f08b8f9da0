namespace CarpaClient.Teller {
    using Galbenia.Windows.Controls;
    using System;

    public partial class BalanceRegulateConditionForm: Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField isInit;
        
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        
        internal Galbenia.Windows.Controls.Button delectScheme;
        
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        
        internal Galbenia.Windows.Controls.DateEdit beginDate;
        
        internal Galbenia.Windows.Controls.DateEdit endDate;
        
        internal Galbenia.Windows.Controls.DropDownEdit ddlType;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit bankId;
        
        internal Galbenia.Windows.Controls.Button defaultScheme;
        
        internal Galbenia.Windows.Controls.Button btnOk;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.isInit = this.GetControl<Galbenia.Windows.Controls.HiddenField>("isInit");
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.beginDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("beginDate");
            this.endDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("endDate");
            this.ddlType = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ddlType");
            this.bankId = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("bankId");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            BalanceRegulateConditionAction action = ((BalanceRegulateConditionAction)(this.Action));
            this.ddlType.Change += new System.EventHandler(action.doChange);
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
