namespace CarpaClient.Vch {
    using Galbenia.Windows.Controls;
    using System;

    public partial class CouponListForm: Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal Galbenia.Windows.Controls.ReportAction tReport;
        
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        
        internal Galbenia.Windows.Controls.Button btnImport;
        
        internal Galbenia.Windows.Controls.Button btnAdd;
        
        internal Galbenia.Windows.Controls.Button btnModify;
        
        internal Galbenia.Windows.Controls.Button btnCancel;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.tReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnImport = this.GetControl<Galbenia.Windows.Controls.Button>("btnImport");
            this.btnAdd = this.GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
            this.btnModify = this.GetControl<Galbenia.Windows.Controls.Button>("btnModify");
            this.btnCancel = this.GetControl<Galbenia.Windows.Controls.Button>("btnCancel");
            CouponListAction action = ((CouponListAction)(this.Action));
            this.grid.RowDoubleClick += new System.EventHandler(action.doUpdate);
            this.btnImport.Click += new System.EventHandler(action.doImport);
            this.btnAdd.Click += new System.EventHandler(action.doAdd);
            this.btnModify.Click += new System.EventHandler(action.doUpdate);
            this.btnCancel.Click += new System.EventHandler(action.doCancel);
        }
    }
}
