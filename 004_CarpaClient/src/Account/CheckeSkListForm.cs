/*
 * Looks up a list form's controls by control name: date labels, a text label, grid, pager, name
 * box, print buttons and four unnamed buttons. It then routes grid, pager and button events to a
 * CheckeSkListAction. The form holds no behaviour of its own, since every handler is a method on
 * the action.
 */
namespace CarpaClient.Account
{
    using System;
    using Galbenia.Windows.Controls;

    public class CheckeSkListForm : Form
    {
        internal Label startdate;
        internal Label enddate;
        internal TextLabel repLabel;
        internal XWGrid grid;
        internal DataPager pgCustomer;
        internal TextEdit sbillname;
        internal XWPrintButton btnPrint;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // Controls whose names begin with a double underscore go into locals, not fields.
            // After this method, the form's code keeps no reference to them except through the
            // handlers attached below.
            XWPrintButton xWPrintButton1 = base.GetControl<XWPrintButton>("__xWPrintButton1");
            this.startdate = base.GetControl<Label>("startdate");
            this.enddate = base.GetControl<Label>("enddate");
            this.repLabel = base.GetControl<TextLabel>("repLabel");
            this.grid = base.GetControl<XWGrid>("grid");
            this.pgCustomer = base.GetControl<DataPager>("pgCustomer");
            this.sbillname = base.GetControl<TextEdit>("sbillname");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            Button button_button1 = base.GetControl<Button>("__button1");
            Button button_button2 = base.GetControl<Button>("__button2");
            Button button_button3 = base.GetControl<Button>("__button3");
            Button button_button4 = base.GetControl<Button>("__button4");
            // The cast throws InvalidCastException if Action is any other type, so it fails before
            // any handler is attached.
            CheckeSkListAction action = (CheckeSkListAction) this.Action;
            this.grid.SummaryLoaded += new EventHandler(action.doSummaryLoaded);
            // Double-clicking a grid row and clicking __button3 both call doShowDetail. The detail
            // view has two entry points that share one handler, and changing it changes both.
            this.grid.RowDoubleClick += new EventHandler(action.doShowDetail);
            this.pgCustomer.PageIndexChanged += new EventHandler(action.doCustomerPageIndexChanged);
            // The unnamed print button runs doFullReportBeforeExecute on Click, while btnPrint
            // gets no handler in this method.
            xWPrintButton1.Click += new EventHandler(action.doFullReportBeforeExecute);
            button_button1.Click += new EventHandler(action.doInput);
            button_button2.Click += new EventHandler(action.doConfig);
            button_button3.Click += new EventHandler(action.doShowDetail);
            button_button4.Click += new EventHandler(action.doFilter);
        }
    }
}
