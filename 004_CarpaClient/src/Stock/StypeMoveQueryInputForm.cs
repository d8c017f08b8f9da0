/*
 * Fetches the controls of a stock-type move query input form by name and keeps most of them in
 * internal fields. These are a scheme panel and grid, scheme buttons, a start and end date edit,
 * and out and in selector edits inside their panels. Only one unnamed button gets a handler: its
 * click goes to the doConfirm handler of the StypeMoveQueryInputAction.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Diagnostics;

namespace CarpaClient.Stock
{
    public class StypeMoveQueryInputForm : Form
    {
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.stypePanelout = base.GetControl<HPanel>("stypePanelout");
            this.stypeOut = base.GetControl<XWSelectorEdit>("stypeOut");
            this.stypePanelin = base.GetControl<HPanel>("stypePanelin");
            this.stypeIn = base.GetControl<XWSelectorEdit>("stypeIn");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            Button __button1 = base.GetControl<Button>("__button1");

            StypeMoveQueryInputAction action = (StypeMoveQueryInputAction) base.Action;

            // None of the scheme buttons, date edits or selectors is subscribed in this method;
            // confirming is the only event wired here.
            __button1.Click += new EventHandler(action.doConfirm);
        }
        
        internal VPanel schemePanel;

        internal DataGrid SchemeGrid;

        internal Button saveAsScheme;

        internal Button delectScheme;

        internal SpeedButton showScheme;

        internal DateEdit startdate;

        internal DateEdit enddate;

        internal HPanel stypePanelout;

        internal XWSelectorEdit stypeOut;

        internal HPanel stypePanelin;

        internal XWSelectorEdit stypeIn;

        internal Button defaultScheme;
    }
}
