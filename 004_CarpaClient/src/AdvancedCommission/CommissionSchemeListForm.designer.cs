namespace CarpaClient.AdvancedCommission{
    public class CommissionSchemeListForm : Galbenia.Windows.Controls.Form {

        #region 控件声明。

        internal Galbenia.Windows.Controls.XWGrid grid;

        internal Galbenia.Windows.Controls.HSpacer printPannel;

        internal Galbenia.Windows.Controls.Button btnAddNew;

        internal Galbenia.Windows.Controls.Button btnEdit;

        internal Galbenia.Windows.Controls.Button btnDelete;

        internal Galbenia.Windows.Controls.Button btnView;

        internal Galbenia.Windows.Controls.Button btnAudit;

        internal Galbenia.Windows.Controls.Button btnReverseAudit;

        internal Galbenia.Windows.Controls.Button btnDisable;

        internal Galbenia.Windows.Controls.Button btnEnable;
        #endregion

        #region 动作绑定声明。

        /// <summary>
        /// 初始化时执行的动作。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button _button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnAddNew = this.GetControl<Galbenia.Windows.Controls.Button>("btnAddNew");
            this.btnEdit = this.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            this.btnDelete = this.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
            this.btnView = this.GetControl<Galbenia.Windows.Controls.Button>("btnView");
            this.btnAudit = this.GetControl<Galbenia.Windows.Controls.Button>("btnAudit");
            this.btnReverseAudit = this.GetControl<Galbenia.Windows.Controls.Button>("btnReverseAudit");
            this.btnDisable = this.GetControl<Galbenia.Windows.Controls.Button>("btnDisable");
            this.btnEnable = this.GetControl<Galbenia.Windows.Controls.Button>("btnEnable");

            CarpaClient.AdvancedCommission.CommissionSchemeListAction action = ((CarpaClient.AdvancedCommission.CommissionSchemeListAction)(this.Action));
            this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
            _button1.Click += new System.EventHandler(action.doInput);
            this.btnAddNew.Click += new System.EventHandler(action.doAdd);
            this.btnEdit.Click += new System.EventHandler(action.doEdit);
            this.btnDelete.Click += new System.EventHandler(action.doDelete);
            this.btnView.Click += new System.EventHandler(action.doView);
            this.btnAudit.Click += new System.EventHandler(action.doAudit);
            this.btnReverseAudit.Click += new System.EventHandler(action.doReverseAudit);
            this.btnDisable.Click += new System.EventHandler(action.doDisable);
            this.btnEnable.Click += new System.EventHandler(action.doEnable);
        }
        #endregion
    }
}
