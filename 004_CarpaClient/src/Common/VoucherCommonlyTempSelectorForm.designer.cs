namespace CarpaClient.Common{
    public class VoucherCommonlyTempSelectorForm : Galbenia.Windows.Controls.Form {

        #region 控件声明。

        internal Galbenia.Windows.Controls.XWGrid grid;

        /// <summary>
        /// 选择
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnSelect;

        /// <summary>
        /// 查询
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnSearch;
        #endregion

        #region 动作绑定声明。

        /// <summary>
        /// 初始化时执行的动作。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnSelect = this.GetControl<Galbenia.Windows.Controls.Button>("btnSelect");
            this.btnSearch = this.GetControl<Galbenia.Windows.Controls.Button>("btnSearch");

            CarpaClient.Common.VoucherCommonlyTempSelectorAction action = ((CarpaClient.Common.VoucherCommonlyTempSelectorAction)(this.Action));
            this.grid.RowDoubleClick += new System.EventHandler(action.doSingleSelected);
            this.btnSelect.Click += new System.EventHandler(action.doSelector);
            this.btnSearch.Click += new System.EventHandler(action.doSearchFilter);
        }
        #endregion
    }
}
