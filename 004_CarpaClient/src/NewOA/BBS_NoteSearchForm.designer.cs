namespace CarpaClient.NewOA {
    using System;
    
    
    public class BBS_NoteSearchForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField searchparams;
        
        internal Galbenia.Windows.Controls.TextEdit Keywords;
        
        internal Galbenia.Windows.Controls.CheckBox Scope_Title;
        
        internal Galbenia.Windows.Controls.CheckBox Scope_Content;
        
        internal Galbenia.Windows.Controls.CheckBox Scope_Author;
        
        internal Galbenia.Windows.Controls.DropDownEdit DateTime;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.searchparams = base.GetControl<Galbenia.Windows.Controls.HiddenField>("searchparams");
            this.Keywords = base.GetControl<Galbenia.Windows.Controls.TextEdit>("Keywords");
            this.Scope_Title = base.GetControl<Galbenia.Windows.Controls.CheckBox>("Scope_Title");
            this.Scope_Content = base.GetControl<Galbenia.Windows.Controls.CheckBox>("Scope_Content");
            this.Scope_Author = base.GetControl<Galbenia.Windows.Controls.CheckBox>("Scope_Author");
            this.DateTime = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("DateTime");
            Galbenia.Windows.Controls.Button __button1;
            __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            BBS_NoteSearchAction action;
            action = ((BBS_NoteSearchAction)(this.Action));
            __button1.Click += new System.EventHandler(action.DoSearch);
        }
    }
}
