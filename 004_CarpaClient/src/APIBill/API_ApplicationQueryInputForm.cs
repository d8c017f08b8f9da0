/*
 * Looks up the scheme panel, the scheme grid, the scheme buttons and the button aa by name from
 * the form's layout and keeps each in an internal field. It then connects aa's click to doConfirm
 * on the form's API_ApplicationQueryInputAction. Only aa gets a handler here.
 */
using System;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.APIBill
{
    public class API_ApplicationQueryInputForm : Form
    {
        internal VPanel schemePanel;

        internal DataGrid SchemeGrid;

        internal Button saveAsScheme;

        internal Button delectScheme;

        internal SpeedButton showScheme;

        internal Button defaultScheme;

        internal Button aa;

        [global::System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            this.aa = base.GetControl<Button>("aa");
            API_ApplicationQueryInputAction action = (API_ApplicationQueryInputAction)base.Action;
            // Each click of aa runs doConfirm. The cast above must succeed first; otherwise
            // InitializeAction throws InvalidCastException before any handler is attached.
            this.aa.Click += new EventHandler(action.doConfirm);
        }
    }
}
