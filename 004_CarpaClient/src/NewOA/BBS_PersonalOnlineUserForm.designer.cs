namespace CarpaClient.NewOA {
    using System;
    
    
    public class BBS_PersonalOnlineUserForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField receivername;
        
        internal Galbenia.Windows.Controls.HiddenField receivertypeid;
        
        internal Galbenia.Windows.Controls.CheckBox selall;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.Button SendMesg;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.receivername = base.GetControl<Galbenia.Windows.Controls.HiddenField>("receivername");
            this.receivertypeid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("receivertypeid");
            this.selall = base.GetControl<Galbenia.Windows.Controls.CheckBox>("selall");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.MultiSelectColumn __卍grid卍multiSelectColumn1;
            __卍grid卍multiSelectColumn1 = base.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.SendMesg = base.GetControl<Galbenia.Windows.Controls.Button>("SendMesg");
            BBS_PersonalOnlineUserAction action;
            action = ((BBS_PersonalOnlineUserAction)(this.Action));
            this.selall.Change += new System.EventHandler(action.doSelAll);
            __卍grid卍multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChange);
            this.SendMesg.Click += new System.EventHandler(action.doSend);
        }
    }
}
