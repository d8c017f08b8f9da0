namespace CarpaClient.Common{
    public class BtypeSimpleSelectorForm : Galbenia.Windows.Controls.Form {

        #region 控件声明。

        internal Galbenia.Windows.Controls.HiddenField mBty;

        internal Galbenia.Windows.Controls.TextEdit usercode;

        internal Galbenia.Windows.Controls.TextEdit fullname;

        internal Galbenia.Windows.Controls.XWGrid grid;

        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;

        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;

        internal Galbenia.Windows.Controls.Button btnAddLeaf;

        internal Galbenia.Windows.Controls.Button btnAddType;
        #endregion

        #region 动作绑定声明。

        /// <summary>
        /// 初始化时执行的动作。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.mBty = this.GetControl<Galbenia.Windows.Controls.HiddenField>("mBty");
            this.usercode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("usercode");
            this.fullname = this.GetControl<Galbenia.Windows.Controls.TextEdit>("fullname");
            Galbenia.Windows.Controls.Button _button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.MultiSelectColumn multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            Galbenia.Windows.Controls.MultiSelectColumn multiSelectColumn2 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn2");
            this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            this.btnAddLeaf = this.GetControl<Galbenia.Windows.Controls.Button>("btnAddLeaf");
            this.btnAddType = this.GetControl<Galbenia.Windows.Controls.Button>("btnAddType");
            Galbenia.Windows.Controls.Button _button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");

            CarpaClient.Common.BtypeSimpleSelectorAction action = ((CarpaClient.Common.BtypeSimpleSelectorAction)(this.Action));
            this.Loading += new System.EventHandler(action.DoFormLoading);
            _button1.Click += new System.EventHandler(action.doQuery);
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doRowDbClick);
            this.grid.BeforeDataBind += new System.EventHandler(action.doBindHistoryData);
            this.grid.RowDoubleClick += new System.EventHandler(action.doRowDbl_Click);
            this.grid.AfterReset += new System.EventHandler(action.doAfterRest);
            multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckSelect);
            multiSelectColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckSelect);
            this.btnAddLeaf.Click += new System.EventHandler(action.doAddLeaf);
            this.btnAddType.Click += new System.EventHandler(action.doAddType);
            _button2.Click += new System.EventHandler(action.doBtnSelectClick);
        }
        #endregion
    }
}
