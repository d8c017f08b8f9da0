namespace CarpaClient.Account
{
    using Galbenia.Windows.Controls;

    public class AuxiliaryAccountInputForm : Form
    {
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.DropDownEdit Fyear;
        internal Galbenia.Windows.Controls.DropDownEdit FPeriodStart;
        internal Galbenia.Windows.Controls.DropDownEdit FPeriodEnd;
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        internal XWSelectorEdit stype;
        internal XWSelectorEdit atype;
        internal XWSelectorEdit aacategory;
        internal XWSelectorEdit aacategorypro;
        internal Galbenia.Windows.Controls.DropDownEdit accurrency;
        internal Galbenia.Windows.Controls.SpinEdit Leveal;
        internal Galbenia.Windows.Controls.CheckBox LevealCheck;
        internal Galbenia.Windows.Controls.CheckBox IsBalanceNull;
        internal Galbenia.Windows.Controls.CheckBox IsProNull;
        internal Galbenia.Windows.Controls.CheckBox IsShowNotPost;
        internal Galbenia.Windows.Controls.CheckBox IsBalanceNot;
        internal Galbenia.Windows.Controls.CheckBox IsProNot;
        internal Galbenia.Windows.Controls.Button defaultScheme;

        protected override void InitializeAction()
        {
            #region Generated code
            schemePanel = GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            SchemeGrid = GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            delectScheme = GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            showScheme = GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            Fyear = GetControl<Galbenia.Windows.Controls.DropDownEdit>("Fyear");
            FPeriodStart = GetControl<Galbenia.Windows.Controls.DropDownEdit>("FPeriodStart");
            FPeriodEnd = GetControl<Galbenia.Windows.Controls.DropDownEdit>("FPeriodEnd");
            stypePanel = GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            stype = GetControl<XWSelectorEdit>("stype");
            atype = GetControl<XWSelectorEdit>("atype");
            aacategory = GetControl<XWSelectorEdit>("aacategory");
            aacategorypro = GetControl<XWSelectorEdit>("aacategorypro");
            accurrency = GetControl<Galbenia.Windows.Controls.DropDownEdit>("accurrency");
            Leveal = GetControl<Galbenia.Windows.Controls.SpinEdit>("Leveal");
            LevealCheck = GetControl<Galbenia.Windows.Controls.CheckBox>("LevealCheck");
            IsBalanceNull = GetControl<Galbenia.Windows.Controls.CheckBox>("IsBalanceNull");
            IsProNull = GetControl<Galbenia.Windows.Controls.CheckBox>("IsProNull");
            IsShowNotPost = GetControl<Galbenia.Windows.Controls.CheckBox>("IsShowNotPost");
            IsBalanceNot = GetControl<Galbenia.Windows.Controls.CheckBox>("IsBalanceNot");
            IsProNot = GetControl<Galbenia.Windows.Controls.CheckBox>("IsProNot");
            defaultScheme = GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            var 卍__button11 = GetControl<Button>("__button1");
            var action = (CarpaClient.Account.AuxiliaryAccountInputAction)Action;
            Fyear.Change += action.doFyearChange;
            FPeriodStart.Change += action.PeriodChange;
            FPeriodEnd.Change += action.PeriodChange;
            stype.Change += action.doStypeChange;
            aacategory.Change += action.doAacategorytypeChange;
            aacategory.DataBind += action.doDataBind;
            aacategorypro.SelectorInit += action.doAacategoryproClick;
            LevealCheck.Change += action.CheckAll;
            卍__button11.Click += action.doConfirm;
            #endregion
        }
    }
}
