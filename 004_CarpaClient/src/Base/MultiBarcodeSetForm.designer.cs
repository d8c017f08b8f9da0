namespace CarpaClient.Base{
    /// <summary>
    /// 多条码设置。支持大批量商品的以字符拼接形式添加多条码
    /// </summary>
    public class MultiBarcodeSetForm : Galbenia.Windows.Controls.Form {

        #region 控件声明。

        /// <summary>
        /// 录入多条码的字符，回车生成一条多条码。支持长字符串拼接。
        /// </summary>
        internal CarpaClient.Controls.FXGrid grid;

        /// <summary>
        /// 删除选中行。
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnDelete;

        internal Galbenia.Windows.Controls.Button btnOk;

        /// <summary>
        /// 关闭窗体
        /// </summary>
        internal Galbenia.Windows.Controls.CloseButton closebtn;
        #endregion

        #region 动作绑定声明。

        /// <summary>
        /// 初始化时执行的动作。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.grid = this.GetControl<CarpaClient.Controls.FXGrid>("grid");
            Galbenia.Windows.Controls.MultiSelectColumn multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.btnDelete = this.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            this.closebtn = this.GetControl<Galbenia.Windows.Controls.CloseButton>("closebtn");

            CarpaClient.Base.MultiBarcodeSetAction action = ((CarpaClient.Base.MultiBarcodeSetAction)(this.Action));
            this.grid.SelectionChanged += new System.EventHandler(action.DoSelectionChanged);
            multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.SelectChange);
            this.btnDelete.Click += new System.EventHandler(action.doDelete);
            this.btnOk.Click += new System.EventHandler(action.doOk);
        }
        #endregion
    }
}
