namespace CarpaClient.AC{
    public class AcSubjectAccountingItemCombinationReportForm : Galbenia.Windows.Controls.Form {

        #region 控件声明。

        /// <summary>
        /// 常规表单控件
        /// </summary>
        internal Galbenia.Windows.Controls.Label SFullname;

        internal Galbenia.Windows.Controls.XWGrid grid;

        /// <summary>
        /// 打印界面
        /// </summary>
        internal Galbenia.Windows.Controls.ReportAction Print;

        internal Galbenia.Windows.Controls.Button SubsidiaryLedger;
        #endregion

        #region 动作绑定声明。

        /// <summary>
        /// 初始化时执行的动作。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.SFullname = this.GetControl<Galbenia.Windows.Controls.Label>("SFullname");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.Print = this.GetControl<Galbenia.Windows.Controls.ReportAction>("Print");
            Galbenia.Windows.Controls.Button _button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.SubsidiaryLedger = this.GetControl<Galbenia.Windows.Controls.Button>("SubsidiaryLedger");

            CarpaClient.AC.AcSubjectAccountingItemCombinationReportAction action = ((CarpaClient.AC.AcSubjectAccountingItemCombinationReportAction)(this.Action));
            _button1.Click += new System.EventHandler(action.doFilter);
            this.SubsidiaryLedger.Click += new System.EventHandler(action.doSubsidiaryLedger);
        }
        #endregion
    }
}
