/*
 * Prepares a money summary report input form: InitializeAction stores scheme controls, a selector,
 * year and range dropdowns, money type and currency dropdowns, a panel of three radio buttons and
 * a radio list in internal fields, then wires six events to a TEMoneySummaryReportInputAction.
 * Stype and MoneyType each get both a Change and a DataBind handler, Fyear gets only a Change
 * handler, and btnOk gets the confirm handler.
 */
namespace CarpaClient.Teller
{
    using Galbenia.Windows.Controls;

    public class TEMoneySummaryReportInputForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal XWSelectorEdit Stype;
        internal DropDownEdit Fyear;
        internal DropDownEdit dropForm;
        internal DropDownEdit dropTo;
        internal DropDownEdit MoneyType;
        internal DropDownEdit AccountCurrency;
        /// <summary>
        /// Combin is a panel whose three radio buttons are also stored in their own fields, so each
        /// button can be reached directly without going through the panel.
        /// </summary>
        internal VPanel Combin;
        internal RadioButton Combin0;
        internal RadioButton Combin1;
        internal RadioButton Combin2;
        internal RadioButtonList isContain;
        internal Button defaultScheme;
        internal Button btnOk;

        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.Stype = base.GetControl<XWSelectorEdit>("Stype");
            this.Fyear = base.GetControl<DropDownEdit>("Fyear");
            this.dropForm = base.GetControl<DropDownEdit>("dropForm");
            this.dropTo = base.GetControl<DropDownEdit>("dropTo");
            this.MoneyType = base.GetControl<DropDownEdit>("MoneyType");
            this.AccountCurrency = base.GetControl<DropDownEdit>("AccountCurrency");
            this.Combin = base.GetControl<VPanel>("Combin");
            this.Combin0 = base.GetControl<RadioButton>("Combin0");
            this.Combin1 = base.GetControl<RadioButton>("Combin1");
            this.Combin2 = base.GetControl<RadioButton>("Combin2");
            this.isContain = base.GetControl<RadioButtonList>("isContain");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            this.btnOk = base.GetControl<Button>("btnOk");
            TEMoneySummaryReportInputAction action = (TEMoneySummaryReportInputAction) base.Action;
            // Binding data to Stype and changing it reach separate methods, doStypeDataBind and
            // doStypeChange.
            this.Stype.Change += new System.EventHandler(action.doStypeChange);
            this.Stype.DataBind += new System.EventHandler(action.doStypeDataBind);
            this.Fyear.Change += new System.EventHandler(action.doFyearChange);
            this.MoneyType.Change += new System.EventHandler(action.doMoneyTypeChange);
            // MoneyType follows the same pattern as Stype, with doMoneyTypeBind on DataBind and
            // doMoneyTypeChange on Change.
            this.MoneyType.DataBind += new System.EventHandler(action.doMoneyTypeBind);
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
