/*
 * Fetches the date range, selector and radio-button controls of a sales-receipts query input form
 * into fields and connects its one confirm button to SalesReceiptsQueryInputAction.doConfirm. Only
 * the confirm click is wired. The date, selector and radio controls raise nothing to the action
 * and are not read here.
 */
namespace CarpaClient.Sale
{
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using CarpaClient.Vch;
    using System;
    using System.Diagnostics;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    public class SalesReceiptsQueryInputForm : Form
    {
        internal DateEdit begindate;
        internal DateEdit enddate;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        internal XWSelectorEdit btype;
        internal Galbenia.Windows.Controls.RadioButton all;
        internal Galbenia.Windows.Controls.RadioButton wjs;
        internal Galbenia.Windows.Controls.RadioButton yjs;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            begindate = GetControl<DateEdit>("begindate");
            enddate = GetControl<DateEdit>("enddate");
            stypePanel = GetControl<HPanel>("stypePanel");
            stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
            btype = GetControl<XWSelectorEdit>("btype");
            all = GetControl<Galbenia.Windows.Controls.RadioButton>("all");
            wjs = GetControl<Galbenia.Windows.Controls.RadioButton>("wjs");
            yjs = GetControl<Galbenia.Windows.Controls.RadioButton>("yjs");
            // The confirm button is looked up by the name "__button1" and held only in a local, so
            // no field keeps it after this method.
            Galbenia.Windows.Controls.Button confirmButton = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // If Action is of another type, the cast throws InvalidCastException before doConfirm
            // is attached.
            SalesReceiptsQueryInputAction action = (SalesReceiptsQueryInputAction)base.Action;
            confirmButton.Click += action.doConfirm;
        }

        public SalesReceiptsQueryInputForm()
        {
        }
    }
}
