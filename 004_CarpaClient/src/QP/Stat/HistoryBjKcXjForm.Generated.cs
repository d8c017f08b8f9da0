/*
 * Connects a query form to HistoryBjKcXjAction; the form holds a hidden field, a date range, an
 * order-state drop-down, three selector editors and a grid. The first unnamed button starts
 * doQuery. A row double-click and the second unnamed button both open doShowBill. The form's
 * Loading and Loaded events go to their own handlers.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Stat
{
    public class HistoryBjKcXjForm : Form
    {
        internal HiddenField btypeid;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal DropDownEdit orderState;
        internal XWSelectorEdit stypeFullName;
        internal XWSelectorEdit ptypeFullName;
        internal XWSelectorEdit btypeFullName;
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            btypeid = GetControl<HiddenField>("btypeid");
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            orderState = GetControl<DropDownEdit>("orderState");
            stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
            ptypeFullName = GetControl<XWSelectorEdit>("ptypeFullName");
            btypeFullName = GetControl<XWSelectorEdit>("btypeFullName");
            Button __button1 = GetControl<Button>("__button1");
            grid = GetControl<XWGrid>("grid");
            Button __button2 = GetControl<Button>("__button2");
            HistoryBjKcXjAction action = (HistoryBjKcXjAction)Action;
            // The order of these two subscriptions does not set the order in which Loading and
            // Loaded fire, since they are separate events of the form.
            Loading += new EventHandler(action.doFormLoading);
            Loaded += new EventHandler(action.doFormLoaded);
            __button1.Click += new EventHandler(action.doQuery);
            grid.RowDoubleClick += new EventHandler(action.doShowBill);
            grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            // Uses the same handler as the grid double-click, giving a button path to the same
            // action.
            __button2.Click += new EventHandler(action.doShowBill);
        }
    }
}
