namespace CarpaClient.Base{
    public class PtypeSelectorByCustomForm : Galbenia.Windows.Controls.Form {

        #region 控件声明。

        internal Galbenia.Windows.Controls.HPanel SearchPnl;

        internal Galbenia.Windows.Controls.TextEdit filter;

        internal Galbenia.Windows.Controls.XWGrid grid;

        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;

        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        #endregion

        #region 动作绑定声明。

        /// <summary>
        /// 初始化时执行的动作。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.SearchPnl = this.GetControl<Galbenia.Windows.Controls.HPanel>("SearchPnl");
            this.filter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
            Galbenia.Windows.Controls.Button _button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            Galbenia.Windows.Controls.Button _button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");

            CarpaClient.Base.PtypeSelectorByCustomAction action = ((CarpaClient.Base.PtypeSelectorByCustomAction)(this.Action));
            this.filter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doSearch);
            _button1.Click += new System.EventHandler(action.doSearchData);
            this.grid.RowDoubleClick += new System.EventHandler(action.doRowDbl_Click);
            _button2.Click += new System.EventHandler(action.doBtnSelectClick);
        }
        #endregion
    }
}
