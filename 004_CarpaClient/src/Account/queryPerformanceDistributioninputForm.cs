/*
 * Fetches the scheme panel, scheme grid and its buttons, a date range, a selector panel and a
 * selector into internal fields, then connects only the confirm button to an event. The fields
 * outlive this method, so the controls stay reachable from the form after setup.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    public class queryPerformanceDistributioninputForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        internal Button defaultScheme;

        protected override void InitializeAction()
        {
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            stypePanel = GetControl<HPanel>("stypePanel");
            stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
            defaultScheme = GetControl<Button>("defaultScheme");
            // The confirm button is found by its generic name and kept only as a local, since its
            // Click subscription is its only use here.
            Button btnConfirm = GetControl<Button>("__button1");
            queryPerformanceDistributioninputAction action = (queryPerformanceDistributioninputAction)Action;
            // The other buttons, such as saveAsScheme, delectScheme and defaultScheme, get no
            // handlers in this method.
            btnConfirm.Click += action.doConfirm;
        }
    }
}
