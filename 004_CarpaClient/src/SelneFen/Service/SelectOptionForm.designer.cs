#pragma warning disable 1591

namespace SelneFen.Service {
    
    
    public class SelectOptionForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.RadioButton all;
        
        internal Galbenia.Windows.Controls.RadioButton pos;
        
        internal Galbenia.Windows.Controls.OkButton btnOk;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.all = base.GetControl<Galbenia.Windows.Controls.RadioButton>("all");
            this.pos = base.GetControl<Galbenia.Windows.Controls.RadioButton>("pos");
            this.btnOk = base.GetControl<Galbenia.Windows.Controls.OkButton>("btnOk");
            CarpaClient.Service.SelectOptionAction informAction;
            informAction = ((CarpaClient.Service.SelectOptionAction)(this.Action));
        }
    }
}

#pragma warning restore 1591
