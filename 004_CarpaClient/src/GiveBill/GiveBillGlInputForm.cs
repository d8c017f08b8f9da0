/*
 * Resolves the controls of an input form with a scheme panel and grid, a date range and several
 * buttons, keeping each in an internal field. Only the confirm button gets a handler here, with
 * its Click going to the action's doConfirm. Any behavior of the scheme buttons, the scheme grid
 * or the date editors has to be attached from outside this method, through these fields.
 */
using System.Diagnostics;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows;
using CarpaClient.GiveBill;
using CarpaClient.Utils;

namespace CarpaClient.GiveBill
{
    public class GiveBillGlInputForm : Form
    {
        internal Label repLabel;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal HPanel showYear;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal Button defaultScheme;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            repLabel = GetControl<Label>("repLabel");
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            showYear = GetControl<HPanel>("showYear");
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            defaultScheme = GetControl<Button>("defaultScheme");
            // The confirm button is kept in a local rather than a field because it is needed only
            // to subscribe its Click below.
            Button confirmButton = GetControl<Button>("__button1");
            GiveBillGlInputAction action = (GiveBillGlInputAction)Action;
            confirmButton.Click += action.doConfirm;
        }

        public GiveBillGlInputForm()
        {
        }
    }
}
