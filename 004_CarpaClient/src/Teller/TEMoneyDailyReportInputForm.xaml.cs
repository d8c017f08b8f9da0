/*
 * Binds a daily money report input form: ten controls are fetched into internal fields, among them
 * the scheme panel and grid, the query date and two dropdowns, and only btnOk's Click is routed to
 * TEMoneyDailyReportInputAction.doConfirm.
 */
namespace CarpaClient.Teller
{
    using Galbenia.Windows.Controls;

    public class TEMoneyDailyReportInputForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit QueryDate;
        internal DropDownEdit MoneyType;
        internal DropDownEdit AccountCurrency;
        internal Button defaultScheme;
        internal Button btnOk;

        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.QueryDate = base.GetControl<DateEdit>("QueryDate");
            this.MoneyType = base.GetControl<DropDownEdit>("MoneyType");
            this.AccountCurrency = base.GetControl<DropDownEdit>("AccountCurrency");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            this.btnOk = base.GetControl<Button>("btnOk");
            // The cast has to succeed before the subscription. If Action is not a
            // TEMoneyDailyReportInputAction, it throws InvalidCastException and btnOk stays
            // unwired.
            TEMoneyDailyReportInputAction action = (TEMoneyDailyReportInputAction) base.Action;
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
