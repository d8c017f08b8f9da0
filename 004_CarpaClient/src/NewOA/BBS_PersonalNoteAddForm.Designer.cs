namespace CarpaClient.NewOA {
    using Galbenia.Windows.Controls;
    
    
    public class BBS_PersonalNoteAddForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField noteid;
        
        internal Galbenia.Windows.Controls.HiddenField NoteType;
        
        internal Galbenia.Windows.Controls.TextEdit NoteTitle;
        
        internal Galbenia.Windows.Controls.MemoEdit NoteContent;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.noteid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("noteid");
            this.NoteType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("NoteType");
            this.NoteTitle = this.GetControl<Galbenia.Windows.Controls.TextEdit>("NoteTitle");
            this.NoteContent = this.GetControl<Galbenia.Windows.Controls.MemoEdit>("NoteContent");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            BBS_PersonalNoteAddAction action = ((BBS_PersonalNoteAddAction)(this.Action));
            __button1.Click += new System.EventHandler(action.doYes);
            __button2.Click += new System.EventHandler(action.doRetry);
        }
    }
}
