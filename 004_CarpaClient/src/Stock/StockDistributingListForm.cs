/*
 * Binds a stock distribution list form to StockDistributingListAction. It fetches a unit
 * drop-down, a grid with a pager, print buttons, layer buttons and several command buttons by
 * name. It then wires the form's Loading event, the drop-down change, the grid's summary load,
 * page changes and each command button's click to action handlers.
 */
namespace CarpaClient.Stock
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Resources;

    public class StockDistributingListForm : Form
    {
        internal DropDownEdit unit;
        internal XWGrid grid;
        internal DataPager pgCustomer;
        internal XWPrintButton btnPrint;
        internal XWPrintButton btnPrintAll;
        internal HSpacer printPannel;
        internal Button Selbtn;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
        internal Button btnorderby;

        protected override void InitializeAction()
        {
            this.unit = base.GetControl<DropDownEdit>("unit");
            this.grid = base.GetControl<XWGrid>("grid");
            this.pgCustomer = base.GetControl<DataPager>("pgCustomer");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.btnPrintAll = base.GetControl<XWPrintButton>("btnPrintAll");
            this.printPannel = base.GetControl<HSpacer>("printPannel");
            this.Selbtn = base.GetControl<Button>("Selbtn");
            this.btnPre = base.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<XWNextLayerButton>("btnNext");
            Button __button1 = base.GetControl<Button>("__button1");
            Button __button2 = base.GetControl<Button>("__button2");
            Button __button3 = base.GetControl<Button>("__button3");
            this.btnorderby = base.GetControl<Button>("btnorderby");
            StockDistributingListAction action = (StockDistributingListAction)base.Action;
            // Loading is the form's own event, subscribed through base; DoFormLoading runs only
            // for loading that happens after this subscription.
            base.Loading += new EventHandler(action.DoFormLoading);
            this.unit.Change += new EventHandler(action.doonchange);
            this.grid.SummaryLoaded += new EventHandler(action.doSummaryLoaded);
            // Moving pgCustomer to another page calls doCustomerPageIndexChanged.
            this.pgCustomer.PageIndexChanged += new EventHandler(action.doCustomerPageIndexChanged);
            // Of the two print buttons, only btnPrintAll gets a handler here,
            // doFullReportBeforeExecute; btnPrint gets none.
            this.btnPrintAll.Click += new EventHandler(action.doFullReportBeforeExecute);
            this.Selbtn.Click += new EventHandler(action.DoSelect);
            // The three unnamed buttons map in order to doShowLine, doQuery and doshowformat.
            __button1.Click += new EventHandler(action.doShowLine);
            __button2.Click += new EventHandler(action.doQuery);
            __button3.Click += new EventHandler(action.doshowformat);
            this.btnorderby.Click += new EventHandler(action.doorderyby);
        }
    }
}
