namespace CarpaClient.Base {
    public class PtypeSearchForm : Galbenia.Windows.Controls.Form {
    
        /// <summary>
        /// enableEdit 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField enableEdit;
        
        /// <summary>
        /// parid 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField parid;
        
        /// <summary>
        /// usercode 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit usercode;
        
        /// <summary>
        /// fullname 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit fullname;
        
        /// <summary>
        /// chkstopdate 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox chkstopdate;
        
        /// <summary>
        /// stopdate 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit stopdate;
        
        /// <summary>
        /// barcode 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit barcode;
        
        /// <summary>
        /// name 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit name;
        
        /// <summary>
        /// chkissuedate 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox chkissuedate;
        
        /// <summary>
        /// issuedate 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit issuedate;
        
        /// <summary>
        /// path 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.Label path;
        
        /// <summary>
        /// grid 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        /// <summary>
        /// btnEdit 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnEdit;
        
        /// <summary>
        /// btnDel 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnDel;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
                this.enableEdit = this.GetControl<Galbenia.Windows.Controls.HiddenField>("enableEdit");
                this.parid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("parid");
                this.usercode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("usercode");
                this.fullname = this.GetControl<Galbenia.Windows.Controls.TextEdit>("fullname");
                this.chkstopdate = this.GetControl<Galbenia.Windows.Controls.CheckBox>("chkstopdate");
                this.stopdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("stopdate");
                this.barcode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("barcode");
                this.name = this.GetControl<Galbenia.Windows.Controls.TextEdit>("name");
                this.chkissuedate = this.GetControl<Galbenia.Windows.Controls.CheckBox>("chkissuedate");
                this.issuedate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("issuedate");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
                this.path = this.GetControl<Galbenia.Windows.Controls.Label>("path");
                this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
                this.btnEdit = this.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
                this.btnDel = this.GetControl<Galbenia.Windows.Controls.Button>("btnDel");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            PtypeSearchAction action = ((PtypeSearchAction)(this.Action));
            ((Galbenia.Windows.Controls.EditBase)(this.chkstopdate)).Change += new System.EventHandler(action.doChangeDate);
            ((Galbenia.Windows.Controls.EditBase)(this.chkissuedate)).Change += new System.EventHandler(action.doChangeDate1);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(action.doConfirm);
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).GetRowNo += new System.EventHandler<Galbenia.Windows.Controls.DataGridGetRowNoEventArgs>(action.doGetNoRows);
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).SelectionChanged += new System.EventHandler(action.doFzGetPath);
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).RowDoubleClick += new System.EventHandler(action.doEdit);
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnEdit)).Click += new System.EventHandler(action.doEdit);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnDel)).Click += new System.EventHandler(action.doDelete);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button2)).Click += new System.EventHandler(action.doKDetail);
        }
    }
}
