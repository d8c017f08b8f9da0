namespace CarpaClient.Base{
    public class SearchSmsUserForm : Galbenia.Windows.Controls.Form {

        #region 控件声明。

        internal Galbenia.Windows.Controls.HPanel SearchPnl;

        internal Galbenia.Windows.Controls.TextEdit txtSearch;

        /// <summary>
        /// 信息列表
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid List;
        #endregion

        #region 动作绑定声明。

        /// <summary>
        /// 初始化时执行的动作。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.SearchPnl = this.GetControl<Galbenia.Windows.Controls.HPanel>("SearchPnl");
            this.txtSearch = this.GetControl<Galbenia.Windows.Controls.TextEdit>("txtSearch");
            Galbenia.Windows.Controls.Button _button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.List = this.GetControl<Galbenia.Windows.Controls.XWGrid>("List");
            Galbenia.Windows.Controls.Button _button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");

            CarpaClient.Base.SearchSmsUserAction action = ((CarpaClient.Base.SearchSmsUserAction)(this.Action));
            this.txtSearch.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.DoSelect);
            _button1.Click += new System.EventHandler(action.DoSelect);
            this.List.RowDoubleClick += new System.EventHandler(action.doOk);
            _button2.Click += new System.EventHandler(action.doOk);
        }
        #endregion
    }
}
