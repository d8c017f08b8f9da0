namespace CarpaClient.AC{
    public class ThreeFinancialSummaryConditionForm : Galbenia.Windows.Controls.Form {

        #region 控件声明。

        internal Galbenia.Windows.Controls.VPanel schemePanel;

        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;

        internal Galbenia.Windows.Controls.Button saveAsScheme;

        internal Galbenia.Windows.Controls.Button delectScheme;

        internal Galbenia.Windows.Controls.SpeedButton showScheme;

        internal Galbenia.Windows.Controls.XWSelectorEdit stypeid;

        internal Galbenia.Windows.Controls.DropDownEdit ddlReportName;

        internal Galbenia.Windows.Controls.DropDownEdit ddlFyear;

        internal Galbenia.Windows.Controls.DropDownEdit ddlFPeriod;

        internal Galbenia.Windows.Controls.CheckBox ckShowStype;

        internal Galbenia.Windows.Controls.CheckBox ckShowNoAccount;

        internal Galbenia.Windows.Controls.Button defaultScheme;

        internal Galbenia.Windows.Controls.Button btnOk;
        #endregion

        #region 动作绑定声明。

        /// <summary>
        /// 初始化时执行的动作。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.stypeid = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeid");
            this.ddlReportName = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ddlReportName");
            this.ddlFyear = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ddlFyear");
            this.ddlFPeriod = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ddlFPeriod");
            this.ckShowStype = this.GetControl<Galbenia.Windows.Controls.CheckBox>("ckShowStype");
            this.ckShowNoAccount = this.GetControl<Galbenia.Windows.Controls.CheckBox>("ckShowNoAccount");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");

            CarpaClient.AC.ThreeFinancialSummaryConditionAction action = ((CarpaClient.AC.ThreeFinancialSummaryConditionAction)(this.Action));
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }
        #endregion
    }
}
