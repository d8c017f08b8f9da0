/*
 * Fills eight fields for a scheme panel, its grid, four scheme buttons and a start and end
 * DateEdit, then routes the unnamed __button1 to doConfirm on a StockPtypeBuyInputAction.
 */
namespace CarpaClient.QP.Stat
{
    using Galbenia.Windows.Controls;
    using System.IO.IsolatedStorage;
    using System.Windows.Browser;
    using CarpaClient.QP.Stat;
    using CarpaClient.Utils;
    using System;

    public class StockPtypeBuyInputForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit startTime;
        internal DateEdit endTime;
        internal Button defaultScheme;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            // None of the scheme buttons gets a subscription in this method; only __button1's
            // Click is wired.
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.startTime = base.GetControl<DateEdit>("startTime");
            this.endTime = base.GetControl<DateEdit>("endTime");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            Button __button1 = base.GetControl<Button>("__button1");
            // The cast needs Action to be a StockPtypeBuyInputAction; otherwise
            // InvalidCastException is thrown before any handler is attached.
            StockPtypeBuyInputAction action = (StockPtypeBuyInputAction)this.Action;
            __button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
