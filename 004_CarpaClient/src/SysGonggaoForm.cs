/*
 * Fetches the scheme panel, scheme grid and its buttons plus two selectors, storing each in an
 * internal field. Only the confirm button is routed to an event, doConfirm on the
 * SysGonggaoAction.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient
{
    public class SysGonggaoForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal XWSelectorEdit StypeName;
        internal XWSelectorEdit Employee;

        protected override void InitializeAction()
        {
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            StypeName = GetControl<XWSelectorEdit>("StypeName");
            Employee = GetControl<XWSelectorEdit>("Employee");
            Button btnConfirm = GetControl<Button>("__button1");
            // The explicit cast throws InvalidCastException if the form's Action is of another
            // type, before doConfirm is attached.
            SysGonggaoAction action = (SysGonggaoAction)Action;
            btnConfirm.Click += action.doConfirm;
        }
    }
}
