/*
 * Looks up the controls of an input form in the Repair namespace and stores them in fields: scheme
 * controls, a date range and a selector. It then sends the confirm button's click to the form's
 * SxDzInputAction. All lookups happen in InitializeAction, and the handler wiring there needs
 * Action to already hold that action type.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using System.Windows.Browser;
using SelneFen.Repair;

namespace CarpaClient.Repair
{
    public class SxDzInputForm : Form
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
            // The confirm button is found only by its generated key and kept as a local. Nothing
            // outside this method can reach it after the wiring.
            Button confirmButton = GetControl<Button>("__button1");
            // The cast throws InvalidCastException if Action holds any other type, and it does so
            // before any handler is attached.
            SxDzInputAction action = (SxDzInputAction)Action;
            confirmButton.Click += action.doConfirm;
        }

        public SxDzInputForm()
        {
        }
    }
}
