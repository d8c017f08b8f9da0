namespace CarpaClient.Repair {
    using System;
    
    /// <summary>
    /// 回访: the follow-up visit of a receive or repair report bill (VisitAction), with one
    /// attachment that is uploaded, opened, downloaded or deleted.
    /// </summary>
    public class VisitForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField billnumberid;
        
        internal Galbenia.Windows.Controls.TextEdit billCode;
        
        internal Galbenia.Windows.Controls.DateEdit billDate;
        
        internal Galbenia.Windows.Controls.FileUpload fileUpload;
        
        internal Galbenia.Windows.Controls.HPanel upHp;
        
        internal Galbenia.Windows.Controls.Label sm;
        
        internal Galbenia.Windows.Controls.HPanel viewHp;
        
        internal Galbenia.Windows.Controls.TextLabel fileName;
        
        internal Galbenia.Windows.Controls.TextLabel fileSize;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.billnumberid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("billnumberid");
            this.billCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("billCode");
            this.billDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("billDate");
            this.fileUpload = base.GetControl<Galbenia.Windows.Controls.FileUpload>("fileUpload");
            this.upHp = base.GetControl<Galbenia.Windows.Controls.HPanel>("upHp");
            Galbenia.Windows.Controls.Button __button1;
            __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.sm = base.GetControl<Galbenia.Windows.Controls.Label>("sm");
            this.viewHp = base.GetControl<Galbenia.Windows.Controls.HPanel>("viewHp");
            this.fileName = base.GetControl<Galbenia.Windows.Controls.TextLabel>("fileName");
            this.fileSize = base.GetControl<Galbenia.Windows.Controls.TextLabel>("fileSize");
            Galbenia.Windows.Controls.Label openfile;
            openfile = base.GetControl<Galbenia.Windows.Controls.Label>("openfile");
            Galbenia.Windows.Controls.Label downfile;
            downfile = base.GetControl<Galbenia.Windows.Controls.Label>("downfile");
            Galbenia.Windows.Controls.Label delfile;
            delfile = base.GetControl<Galbenia.Windows.Controls.Label>("delfile");
            Galbenia.Windows.Controls.Button __button2;
            __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            VisitAction action;
            action = ((VisitAction)(this.Action));
            this.billDate.Change += new System.EventHandler(action.doGetBillCode);
            __button1.Click += new System.EventHandler(action.doUpFile);
            openfile.Click += new System.EventHandler(action.doOpen);
            downfile.Click += new System.EventHandler(action.doDown);
            delfile.Click += new System.EventHandler(action.delFile);
            __button2.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
