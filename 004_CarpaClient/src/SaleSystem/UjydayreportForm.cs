/*
 * Binds the two date editors, a selector and the grid of a daily report view, and sends button1's
 * Click to UJYDayReportAction.doStat, the only handler attached.
 */
namespace CarpaClient.SaleSystem
{
    using System;
    using System.IO.IsolatedStorage;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class UJYDayReportForm : Form
    {

        internal DateEdit startdate;

        internal DateEdit enddate;
        internal XWSelectorEdit sPtype;
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.sPtype = this.GetControl<XWSelectorEdit>("sPtype");
            // button1 is looked up between sPtype and grid, but it is kept only as a local for its
            // Click subscription below.
            Button button1 = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            UJYDayReportAction action = ((UJYDayReportAction)(this.Action));
            button1.Click += new System.EventHandler(action.doStat);
        }
    }
}
