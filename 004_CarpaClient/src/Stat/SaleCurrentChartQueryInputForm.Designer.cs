namespace CarpaClient.Stat
{
    public class  SaleCurrentChartQueryInputForm : Galbenia.Windows.Controls.Form
    {
         internal Galbenia.Windows.Controls.VPanel schemePanel;

        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;

        internal Galbenia.Windows.Controls.Button saveAsScheme;

        internal Galbenia.Windows.Controls.Button delectScheme;

        internal Galbenia.Windows.Controls.SpeedButton showScheme;

        internal Galbenia.Windows.Controls.HPanel stypePanel;

        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;

        internal Galbenia.Windows.Controls.DropDownEdit chvFlag;

        internal Galbenia.Windows.Controls.HPanel startTime;

        internal Galbenia.Windows.Controls.DropDownEdit startYear;

        internal Galbenia.Windows.Controls.DropDownEdit startMonth;

        internal Galbenia.Windows.Controls.HPanel endTime;

        internal Galbenia.Windows.Controls.DropDownEdit endYear;

        internal Galbenia.Windows.Controls.DropDownEdit endMonth;

        internal Galbenia.Windows.Controls.HPanel date1;

        internal Galbenia.Windows.Controls.HPanel date2;

        internal Galbenia.Windows.Controls.HPanel date3;

        internal Galbenia.Windows.Controls.HPanel date4;

        internal Galbenia.Windows.Controls.HPanel date5;

        internal Galbenia.Windows.Controls.HPanel date6;

        internal Galbenia.Windows.Controls.Button defaultScheme;

        internal Galbenia.Windows.Controls.Button btnConfirm;

        protected override void InitializeAction()
        {
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.chvFlag = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("chvFlag");
            this.startTime = this.GetControl<Galbenia.Windows.Controls.HPanel>("startTime");
            this.startYear = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("startYear");
            this.startMonth = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("startMonth");
            this.endTime = this.GetControl<Galbenia.Windows.Controls.HPanel>("endTime");
            this.endYear = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("endYear");
            this.endMonth = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("endMonth");
            this.date1 = this.GetControl<Galbenia.Windows.Controls.HPanel>("date1");
            this.date2 = this.GetControl<Galbenia.Windows.Controls.HPanel>("date2");
            this.date3 = this.GetControl<Galbenia.Windows.Controls.HPanel>("date3");
            this.date4 = this.GetControl<Galbenia.Windows.Controls.HPanel>("date4");
            this.date5 = this.GetControl<Galbenia.Windows.Controls.HPanel>("date5");
            this.date6 = this.GetControl<Galbenia.Windows.Controls.HPanel>("date6");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnConfirm = this.GetControl<Galbenia.Windows.Controls.Button>("btnConfirm");
             SaleCurrentChartQueryInputAction __action = (SaleCurrentChartQueryInputAction)this.Action;
            this.chvFlag.DataBind += new System.EventHandler(__action.dodataBind);
            this.chvFlag.Change += new System.EventHandler(__action.doChange);
            this.btnConfirm.Click += new System.EventHandler(__action.doConfirm);
        }
    }
}
