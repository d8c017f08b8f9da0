/*
 * Gathers the controls of a scheme and date-range input dialog into internal fields: a scheme grid
 * with save, delete, show and default buttons, start and end date editors, a year panel and a type
 * panel. The only event wired is the first generic button's Click, which goes to the action's
 * doConfirm. The scheme buttons get no handlers in this method.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using CarpaServer.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.Stat
{
    public class StatBossInputForm : Form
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
        internal VPanel stypePanel;
        internal Button defaultScheme;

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
            stypePanel = GetControl<VPanel>("stypePanel");
            defaultScheme = GetControl<Button>("defaultScheme");
            Button confirmButton = GetControl<Button>("__button1");
            // The cast throws InvalidCastException if Action is not a StatBossInputAction.
            StatBossInputAction action = (StatBossInputAction)Action;
            confirmButton.Click += action.doConfirm;
        }
    }
}
