namespace CarpaClient.NewOA {
    using System;
    
    
    public class BBS_PersonalAddMailForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField mailcontent;
        
        internal Galbenia.Windows.Controls.HiddenField mailtype;
        
        internal Galbenia.Windows.Controls.HiddenField upFileId;
        
        internal Galbenia.Windows.Controls.SelectorEdit ReceiverName;
        
        internal Galbenia.Windows.Controls.TextEdit title;
        
        internal Galbenia.Windows.Controls.MemoEdit content;
        
        internal Galbenia.Windows.Controls.FileUpload fileUpload;
        
        internal Galbenia.Windows.Controls.HPanel upHp;
        
        internal Galbenia.Windows.Controls.FileEdit upEdit;
        
        internal Galbenia.Windows.Controls.HPanel viewHp;
        
        internal Galbenia.Windows.Controls.TextLabel fileName;
        
        internal Galbenia.Windows.Controls.Label delfile;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.mailcontent = base.GetControl<Galbenia.Windows.Controls.HiddenField>("mailcontent");
            this.mailtype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("mailtype");
            this.upFileId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("upFileId");
            this.ReceiverName = base.GetControl<Galbenia.Windows.Controls.SelectorEdit>("ReceiverName");
            this.title = base.GetControl<Galbenia.Windows.Controls.TextEdit>("title");
            this.content = base.GetControl<Galbenia.Windows.Controls.MemoEdit>("content");
            this.fileUpload = base.GetControl<Galbenia.Windows.Controls.FileUpload>("fileUpload");
            this.upHp = base.GetControl<Galbenia.Windows.Controls.HPanel>("upHp");
            this.upEdit = base.GetControl<Galbenia.Windows.Controls.FileEdit>("upEdit");
            Galbenia.Windows.Controls.Button __button1;
            __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.viewHp = base.GetControl<Galbenia.Windows.Controls.HPanel>("viewHp");
            this.fileName = base.GetControl<Galbenia.Windows.Controls.TextLabel>("fileName");
            this.delfile = base.GetControl<Galbenia.Windows.Controls.Label>("delfile");
            Galbenia.Windows.Controls.Button __button2;
            __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            BBS_PersonalAddMailAction action;
            action = ((BBS_PersonalAddMailAction)(this.Action));
            this.ReceiverName.ButtonClick += new System.EventHandler(action.doReceiverSelect);
            __button1.Click += new System.EventHandler(action.doUpFile);
            this.delfile.Click += new System.EventHandler(action.delFile);
            __button2.Click += new System.EventHandler(action.doSend);
        }
    }
}
