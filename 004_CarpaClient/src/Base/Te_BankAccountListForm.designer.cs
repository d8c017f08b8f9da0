namespace CarpaClient.Base{
    public class Te_BankAccountListForm : Galbenia.Windows.Controls.Form {

        #region 控件声明。

        internal Galbenia.Windows.Controls.Label lblTitle;

        internal Galbenia.Windows.Controls.XWGrid grid;

        internal Galbenia.Windows.Controls.ReportAction Te_BankAccountList;

        /// <summary>
        /// 将打印界面显示在此控件下
        /// </summary>
        internal Galbenia.Windows.Controls.HSpacer printPannel;

        /// <summary>
        /// 打开表单新建单据，并添加到列表中
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnAddNew;

        /// <summary>
        /// 复制选中的列表,打开表单，并添加到列表中
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnCopy;

        /// <summary>
        /// 打开表单单据编辑页面，并刷新列表中数据
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnEdit;

        /// <summary>
        /// 删除选中的单据
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnDelete;

        /// <summary>
        /// 查询按钮
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnSearch;

        /// <summary>
        /// 开闭按钮状态设置为显示作废数据
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnShowCancel;

        /// <summary>
        /// 作废选中的列表
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnCancel;
        #endregion

        #region 动作绑定声明。

        /// <summary>
        /// 初始化时执行的动作。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.lblTitle = this.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.Te_BankAccountList = this.GetControl<Galbenia.Windows.Controls.ReportAction>("Te_BankAccountList");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnAddNew = this.GetControl<Galbenia.Windows.Controls.Button>("btnAddNew");
            this.btnCopy = this.GetControl<Galbenia.Windows.Controls.Button>("btnCopy");
            this.btnEdit = this.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            this.btnDelete = this.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
            this.btnSearch = this.GetControl<Galbenia.Windows.Controls.Button>("btnSearch");
            this.btnShowCancel = this.GetControl<Galbenia.Windows.Controls.Button>("btnShowCancel");
            this.btnCancel = this.GetControl<Galbenia.Windows.Controls.Button>("btnCancel");

            CarpaClient.Base.Te_BankAccountListAction action = ((CarpaClient.Base.Te_BankAccountListAction)(this.Action));
            this.Loaded += new System.EventHandler(action.doLoaded);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.doRending);
            this.grid.RowDoubleClick += new System.EventHandler(action.RowDoubleClick);
            this.grid.SelectionChanged += new System.EventHandler(action.doSelectionChanged);
            this.btnAddNew.Click += new System.EventHandler(action.doAdd);
            this.btnCopy.Click += new System.EventHandler(action.doReplicate);
            this.btnEdit.Click += new System.EventHandler(action.doEdit);
            this.btnDelete.Click += new System.EventHandler(action.doDelete);
            this.btnSearch.Click += new System.EventHandler(action.doSearch);
            this.btnShowCancel.Click += new System.EventHandler(action.doShowCancel);
            this.btnCancel.Click += new System.EventHandler(action.doCancel);
        }
        #endregion
    }
}
