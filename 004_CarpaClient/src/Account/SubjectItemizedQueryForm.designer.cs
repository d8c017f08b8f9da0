namespace CarpaClient.Account
{
    using Galbenia.Windows.Controls;

    public class SubjectItemizedQueryForm : Form
    {
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal XWSelectorEdit StypeId;
        internal XWSelectorEdit AtypeId;
        internal XWSelectorEdit rmetype;
        internal XWSelectorEdit dacvouchergroup;
        internal Galbenia.Windows.Controls.SpinEdit Leveal;
        internal Galbenia.Windows.Controls.CheckBox LevealCheck;
        internal Galbenia.Windows.Controls.DropDownEdit Fyear;
        internal Galbenia.Windows.Controls.RadioButton Period;
        internal Galbenia.Windows.Controls.DropDownEdit FPeriodStart;
        internal Galbenia.Windows.Controls.DropDownEdit FPeriodEnd;
        internal Galbenia.Windows.Controls.RadioButton BillDate;
        internal Galbenia.Windows.Controls.DateEdit BilldateStart;
        internal Galbenia.Windows.Controls.DateEdit BilldateEnd;
        internal Galbenia.Windows.Controls.TextEdit NoStart;
        internal Galbenia.Windows.Controls.TextEdit NoEnd;
        internal Galbenia.Windows.Controls.Button defaultScheme;

        protected override void InitializeAction()
        {
            #region Generated code
            schemePanel = GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            SchemeGrid = GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            delectScheme = GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            showScheme = GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            StypeId = GetControl<XWSelectorEdit>("StypeId");
            AtypeId = GetControl<XWSelectorEdit>("AtypeId");
            rmetype = GetControl<XWSelectorEdit>("rmetype");
            dacvouchergroup = GetControl<XWSelectorEdit>("dacvouchergroup");
            Leveal = GetControl<Galbenia.Windows.Controls.SpinEdit>("Leveal");
            LevealCheck = GetControl<Galbenia.Windows.Controls.CheckBox>("LevealCheck");
            Fyear = GetControl<Galbenia.Windows.Controls.DropDownEdit>("Fyear");
            Period = GetControl<Galbenia.Windows.Controls.RadioButton>("Period");
            FPeriodStart = GetControl<Galbenia.Windows.Controls.DropDownEdit>("FPeriodStart");
            FPeriodEnd = GetControl<Galbenia.Windows.Controls.DropDownEdit>("FPeriodEnd");
            BillDate = GetControl<Galbenia.Windows.Controls.RadioButton>("BillDate");
            BilldateStart = GetControl<Galbenia.Windows.Controls.DateEdit>("BilldateStart");
            BilldateEnd = GetControl<Galbenia.Windows.Controls.DateEdit>("BilldateEnd");
            NoStart = GetControl<Galbenia.Windows.Controls.TextEdit>("NoStart");
            NoEnd = GetControl<Galbenia.Windows.Controls.TextEdit>("NoEnd");
            defaultScheme = GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            var 卍__okButton11 = GetControl<OkButton>("__okButton1");
            var action = (CarpaClient.Account.SubjectItemizedQueryAction)Action;
            StypeId.Change += action.doStypeChange;
            LevealCheck.Change += action.CheckAll;
            Fyear.Change += action.doYearChange;
            Period.Change += action.doChange;
            FPeriodStart.Change += action.PeriodChange;
            FPeriodEnd.Change += action.PeriodChange;
            BillDate.Change += action.doChange;
            BilldateStart.Change += action.DateChange;
            BilldateEnd.Change += action.DateChange;
            NoStart.Change += action.NumChange;
            NoEnd.Change += action.NumChange;
            卍__okButton11.Click += action.doConfirm;
            #endregion
        }
    }
}
