namespace CarpaClient.Base {
    public class SizeGroupForm : Galbenia.Windows.Controls.Form {
    
        /// <summary>
        /// parid 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField parid;
        
        /// <summary>
        /// path 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.Label path;
        
        /// <summary>
        /// grid 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        /// <summary>
        /// btnAdd 控件。
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnAdd;
        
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
                this.parid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("parid");
                this.path = this.GetControl<Galbenia.Windows.Controls.Label>("path");
                this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
                this.btnAdd = this.GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
                this.btnEdit = this.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
                this.btnDel = this.GetControl<Galbenia.Windows.Controls.Button>("btnDel");
            SizeGroupAction action = ((SizeGroupAction)(this.Action));
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).SelectionChanged += new System.EventHandler(action.doFzGetPath);
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).RowDoubleClick += new System.EventHandler(action.doEdit);
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnAdd)).Click += new System.EventHandler(action.doAdd);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnEdit)).Click += new System.EventHandler(action.doEdit);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnDel)).Click += new System.EventHandler(action.doDelete);
        }
    }
}
