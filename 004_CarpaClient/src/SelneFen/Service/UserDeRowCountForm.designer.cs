#pragma warning disable 1591

namespace SelneFen.Service {
    
    
    public class UserDeRowCountForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.NumberEdit num;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.num = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("num");
            Galbenia.Windows.Controls.Button __button1;
            __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            SelneFen.Service.UserDeRowCountAction informAction;
            informAction = ((SelneFen.Service.UserDeRowCountAction)(this.Action));
            __button1.Click += new System.EventHandler(informAction.save);
        }
    }
}

#pragma warning restore 1591
