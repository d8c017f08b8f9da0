namespace CarpaClient.Teller {
    using Galbenia.Windows.Controls;
    using System;

    public partial class TEAutoCheckRelevanceConditionForm: Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.CheckBox CheckDate;
        
        internal Galbenia.Windows.Controls.CheckBox CheckFsettleId;
        
        internal Galbenia.Windows.Controls.CheckBox CheckFsettleNo;
        
        internal Galbenia.Windows.Controls.Button btnOk;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.CheckDate = this.GetControl<Galbenia.Windows.Controls.CheckBox>("CheckDate");
            this.CheckFsettleId = this.GetControl<Galbenia.Windows.Controls.CheckBox>("CheckFsettleId");
            this.CheckFsettleNo = this.GetControl<Galbenia.Windows.Controls.CheckBox>("CheckFsettleNo");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            TEAutoCheckRelevanceConditionAction action = ((TEAutoCheckRelevanceConditionAction)(this.Action));
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
