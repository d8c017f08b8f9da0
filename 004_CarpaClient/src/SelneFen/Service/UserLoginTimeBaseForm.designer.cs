#pragma warning disable 1591

namespace SelneFen.Service {
    
    
    public class UserLoginTimeBaseForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField filter;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.filter = base.GetControl<Galbenia.Windows.Controls.HiddenField>("filter");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button1;
            __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2;
            __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3;
            __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            CarpaClient.Service.UserLoginTimeBaseAction informAction;
            informAction = ((CarpaClient.Service.UserLoginTimeBaseAction)(this.Action));
            this.grid.RowDoubleClick += new System.EventHandler(informAction.doDoubleClick);
            __button1.Click += new System.EventHandler(informAction.showTimeSettings);
            __button2.Click += new System.EventHandler(informAction.loginTimeCopy);
            __button3.Click += new System.EventHandler(informAction.showFilter);
        }
    }
}

#pragma warning restore 1591
