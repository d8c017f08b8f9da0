namespace CarpaClient.Base {
    using Galbenia.Windows.Controls;
    
    
    public class PtypelineForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField enableEdit;
        
        internal Galbenia.Windows.Controls.HiddenField parid;
        
        internal Galbenia.Windows.Controls.HiddenField Custom;
        
        internal Galbenia.Windows.Controls.HiddenField DelParams;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal Galbenia.Windows.Controls.ReportAction tReport;
        
        internal Galbenia.Windows.Controls.Button btnView;
        
        internal Galbenia.Windows.Controls.Button btnEdit;
        
        internal Galbenia.Windows.Controls.Button StopBuyBtn;
        
        internal Galbenia.Windows.Controls.Button btnStart;
        
        internal Galbenia.Windows.Controls.Button btnStop;
        
        internal Galbenia.Windows.Controls.Button btnDelete;
        
        internal Galbenia.Windows.Controls.Button btnAllDelete;
        
        internal Galbenia.Windows.Controls.PopupMenu PtypeDropDown;
        
        internal Galbenia.Windows.Controls.MenuItem btnWjXx;
        
        internal Galbenia.Windows.Controls.MenuItem btnShowStopped;
        
        internal Galbenia.Windows.Controls.MenuItem btnCreateBarCode;
        
        internal Galbenia.Windows.Controls.MenuItem btnImport;
        
        internal Galbenia.Windows.Controls.XWMenuButton FreeItem;
        
        internal Galbenia.Windows.Controls.PopupMenu CtypeDropDown;
        
        internal Galbenia.Windows.Controls.MenuItem btnBaseItem;
        
        internal Galbenia.Windows.Controls.MenuItem btnPlusItem;
        
        internal Galbenia.Windows.Controls.Button btnBatchRevise;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.enableEdit = this.GetControl<Galbenia.Windows.Controls.HiddenField>("enableEdit");
            this.parid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("parid");
            this.Custom = this.GetControl<Galbenia.Windows.Controls.HiddenField>("Custom");
            this.DelParams = this.GetControl<Galbenia.Windows.Controls.HiddenField>("DelParams");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.tReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");
            this.btnView = this.GetControl<Galbenia.Windows.Controls.Button>("btnView");
            this.btnEdit = this.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.StopBuyBtn = this.GetControl<Galbenia.Windows.Controls.Button>("StopBuyBtn");
            this.btnStart = this.GetControl<Galbenia.Windows.Controls.Button>("btnStart");
            this.btnStop = this.GetControl<Galbenia.Windows.Controls.Button>("btnStop");
            this.btnDelete = this.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
            this.btnAllDelete = this.GetControl<Galbenia.Windows.Controls.Button>("btnAllDelete");
            this.PtypeDropDown = this.GetControl<Galbenia.Windows.Controls.PopupMenu>("PtypeDropDown");
            this.btnWjXx = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnWjXx");
            this.btnShowStopped = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnShowStopped");
            this.btnCreateBarCode = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnCreateBarCode");
            this.btnImport = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnImport");
            Galbenia.Windows.Controls.MenuItem __menuItem1 = this.GetControl<Galbenia.Windows.Controls.MenuItem>("__menuItem1");
            this.FreeItem = this.GetControl<Galbenia.Windows.Controls.XWMenuButton>("FreeItem");
            this.CtypeDropDown = this.GetControl<Galbenia.Windows.Controls.PopupMenu>("CtypeDropDown");
            this.btnBaseItem = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBaseItem");
            this.btnPlusItem = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPlusItem");
            this.btnBatchRevise = this.GetControl<Galbenia.Windows.Controls.Button>("btnBatchRevise");
            PtypelineAction action = ((PtypelineAction)(this.Action));
            this.grid.GetRowNo += new System.EventHandler<Galbenia.Windows.Controls.DataGridGetRowNoEventArgs>(action.doGetNoRows);
            this.grid.AfterDataBind += new System.EventHandler(action.doBindPicture);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.RowDoubleClick += new System.EventHandler(action.doRowDbClick);
            this.grid.SelectionChanged += new System.EventHandler(action.DoSelectionChanged);
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRending);
            this.tReport.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.DoInitDetailList);
            btnView.Click += new System.EventHandler(action.doView);
            btnEdit.Click += new System.EventHandler(action.doEdit);
            __button1.Click += new System.EventHandler(action.doQueryCond);
            StopBuyBtn.Click += new System.EventHandler(action.DoStopBuyClick);
            btnStart.Click += new System.EventHandler(action.doStart);
            btnStop.Click += new System.EventHandler(action.doStop);
            btnDelete.Click += new System.EventHandler(action.doDelete);
            btnAllDelete.Click += new System.EventHandler(action.doAllDelete);
            btnWjXx.Click += new System.EventHandler(action.doWJXX);
            btnShowStopped.Click += new System.EventHandler(action.doShowStopped);
            btnCreateBarCode.Click += new System.EventHandler(action.createBarcode);
            btnImport.Click += new System.EventHandler(action.doImport);
            __menuItem1.Click += new System.EventHandler(action.doCustom);
            btnBaseItem.Click += new System.EventHandler(action.BaseClick);
            btnPlusItem.Click += new System.EventHandler(action.PlusClick);
            btnBatchRevise.Click += new System.EventHandler(action.doPtypeBatchRevise);
        }
    }
}
