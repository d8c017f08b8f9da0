namespace CarpaClient.Account{
    public class ProfitDetailInputForm : Galbenia.Windows.Controls.Form {

        #region 控件声明。

        internal Galbenia.Windows.Controls.VPanel schemePanel;

        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;

        internal Galbenia.Windows.Controls.Button saveAsScheme;

        internal Galbenia.Windows.Controls.Button delectScheme;

        internal Galbenia.Windows.Controls.SpeedButton showScheme;

        internal Galbenia.Windows.Controls.DateEdit startdate;

        internal Galbenia.Windows.Controls.DateEdit enddate;

        internal Galbenia.Windows.Controls.HPanel stypePanel;

        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;

        internal Galbenia.Windows.Controls.XWSelectorEdit dtypeFullName;

        internal Galbenia.Windows.Controls.XWSelectorEdit dealbfullname;

        internal Galbenia.Windows.Controls.XWSelectorEdit bfullname;

        internal Galbenia.Windows.Controls.XWSelectorEdit ptype;

        internal Galbenia.Windows.Controls.Button defaultScheme;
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
            this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.dtypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dtypeFullName");
            this.dealbfullname = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dealbfullname");
            this.bfullname = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("bfullname");
            this.ptype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptype");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            Galbenia.Windows.Controls.Button _button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");

            CarpaClient.Account.ProfitDetailInputAction action = ((CarpaClient.Account.ProfitDetailInputAction)(this.Action));
            _button1.Click += new System.EventHandler(action.doConfirm);
        }
        #endregion
    }
}
