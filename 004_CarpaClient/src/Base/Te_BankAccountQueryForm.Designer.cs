namespace CarpaClient.Base
{
    using System;

    /// <summary>
    /// 银行账户查询表
    /// </summary>
    public class Te_BankAccountQueryForm : Galbenia.Windows.Controls.Form
    {
        #region Control 声明部分

        /// <summary>
        /// 标题标签(local)
        /// </summary>
        internal Galbenia.Windows.Controls.Label lblTitle;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid grid;

        /// <summary>
        /// 报表
        /// </summary>
        internal Galbenia.Windows.Controls.ReportAction Te_BankAccountQuery;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.HSpacer printPannel;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnEdit;

        /// <summary>
        /// (local)
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnDelete;

        #endregion Control 声明部分

        /// <summary>
        /// 控件初始化方法
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.lblTitle = base.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.Te_BankAccountQuery = base.GetControl<Galbenia.Windows.Controls.ReportAction>("Te_BankAccountQuery");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnEdit = base.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            this.btnDelete = base.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
            CarpaClient.Base.Te_BankAccountQueryAction action = ((CarpaClient.Base.Te_BankAccountQueryAction)(this.Action));
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.doRending);
            this.grid.RowDoubleClick += new System.EventHandler(action.RowDoubleClick);
            this.btnEdit.Click += new System.EventHandler(action.doEdit);
            this.btnDelete.Click += new System.EventHandler(action.doDelete);
        }
    }
}
