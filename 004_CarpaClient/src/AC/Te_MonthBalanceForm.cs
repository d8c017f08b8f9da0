/*
 * Looks up this form's controls by name and stores them in internal fields. It then wires one
 * unnamed button to the form's Te_MonthBalanceAction, so that clicking it runs DoCheck. No other
 * control, including the scheme buttons and the year and period editors, gets a handler in this
 * method.
 */
using Galbenia.Windows.Controls;


namespace CarpaClient.AC
{
    public class Te_MonthBalanceForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal XWSelectorEdit stype;
        internal SpinEdit year;
        internal SpinEdit period;
        internal Button defaultScheme;

        protected override void InitializeAction()
        {
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            stype = GetControl<XWSelectorEdit>("stype");
            year = GetControl<SpinEdit>("year");
            period = GetControl<SpinEdit>("period");
            defaultScheme = GetControl<Button>("defaultScheme");
            // Action must be a Te_MonthBalanceAction, or this cast throws before DoCheck is
            // attached.
            Te_MonthBalanceAction action = (Te_MonthBalanceAction)Action;
			GetControl<Button>("__button1").Click += action.DoCheck;
        }
    }
}
