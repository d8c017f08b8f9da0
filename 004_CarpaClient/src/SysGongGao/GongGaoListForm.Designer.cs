namespace CarpaClient.SysGongGao {
    using Galbenia.Windows.Controls;
    using System;

    public partial class GongGaoListForm: Form {
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal Galbenia.Windows.Controls.Button Add;
        
        internal Galbenia.Windows.Controls.Button delete;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.Add = this.GetControl<Galbenia.Windows.Controls.Button>("Add");
            this.delete = this.GetControl<Galbenia.Windows.Controls.Button>("delete");
            GongGaoListAction action = ((GongGaoListAction)(this.Action));
            __button1.Click += new System.EventHandler(action.Search);
            this.Add.Click += new System.EventHandler(action.Add);
            this.delete.Click += new System.EventHandler(action.Delete);
        }
    }
}
