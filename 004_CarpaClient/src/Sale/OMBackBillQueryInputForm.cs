/*
 * Fetches the scheme panel, scheme grid and its buttons, a date range and a default-scheme button,
 * storing each in an internal field. Only the confirm button is given a handler, doConfirm.
 */
using Galbenia.Windows.Controls;
using CarpaClient;

namespace CarpaClient.Sale
{
    public class OMBackBillQueryInputForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit startdate;
        internal DateEdit enddate;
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
            defaultScheme = GetControl<Button>("defaultScheme");
            // The confirm button is looked up under its generic name and held only as a local,
            // since its Click subscription is its only use.
            Button btnConfirm = GetControl<Button>("__button1");
            OMBackBillQueryInputAction action = (OMBackBillQueryInputAction)Action;
            btnConfirm.Click += action.doConfirm;
        }
    }
}
