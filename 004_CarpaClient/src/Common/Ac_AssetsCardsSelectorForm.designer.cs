namespace CarpaClient.Common{
    public class Ac_AssetsCardsSelectorForm : Galbenia.Windows.Controls.Form {

        #region 控件声明。

        /// <summary>
        /// 隐藏域，用于区分 是折旧卡片还是项目卡片
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField Type;

        /// <summary>
        /// 文本框
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit search;

        /// <summary>
        /// 查询结果显示表格
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid grid;
        #endregion

        #region 动作绑定声明。

        /// <summary>
        /// 初始化时执行的动作。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.Type = this.GetControl<Galbenia.Windows.Controls.HiddenField>("Type");
            this.search = this.GetControl<Galbenia.Windows.Controls.TextEdit>("search");
            Galbenia.Windows.Controls.Button _button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button _button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");

            CarpaClient.Common.Ac_AssetsCardsSelectorAction action = ((CarpaClient.Common.Ac_AssetsCardsSelectorAction)(this.Action));
            this.search.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doFilter);
            _button1.Click += new System.EventHandler(action.doFilter);
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doConfirm);
            this.grid.RowDoubleClick += new System.EventHandler(action.doConfirm);
            _button2.Click += new System.EventHandler(action.doConfirm);
        }
        #endregion
    }
}
