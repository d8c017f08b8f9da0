using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.Stock
{
    public class StockDistributingLineForm : Form
    {
        internal DropDownEdit unit;
        internal XWGrid grid;
        /// <summary>
        /// pgCustomer is a DataPager separate from the grid; its PageIndexChanged event is handled
        /// on its own by doCustomerPageIndexChanged.
        /// </summary>
        internal DataPager pgCustomer;
        internal XWPrintButton btnPrint;
        internal XWPrintButton btnPrintAll;
        internal HSpacer printPannel;
        internal Button btnHiddenZero;
        internal Button btnShowZero;
        internal Button btnorderby;
        protected override void InitializeAction()
        {
            unit = GetControl<DropDownEdit>("unit");
            grid = GetControl<XWGrid>("grid");
            pgCustomer = GetControl<DataPager>("pgCustomer");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            btnPrintAll = GetControl<XWPrintButton>("btnPrintAll");
            printPannel = GetControl<HSpacer>("printPannel");
            btnHiddenZero = GetControl<Button>("btnHiddenZero");
            btnShowZero = GetControl<Button>("btnShowZero");
            Button _Button1;
            _Button1 = GetControl<Button>("__button1");
            btnorderby = GetControl<Button>("btnorderby");
            Button _Button2;
            _Button2 = GetControl<Button>("__button2");
            StockDistributingLineAction _StockDistributingLineAction = (StockDistributingLineAction)this.Action;
            this.Loading += new EventHandler(_StockDistributingLineAction.DoFormLoading);
            this.unit.Change += new EventHandler(_StockDistributingLineAction.doonchange);
            this.grid.SummaryLoaded += new EventHandler(_StockDistributingLineAction.doSummaryLoaded);
            this.pgCustomer.PageIndexChanged += new EventHandler(_StockDistributingLineAction.doCustomerPageIndexChanged);
            // Of the two print buttons, only btnPrintAll gets a handler here; btnPrint is only
            // looked up.
            this.btnPrintAll.Click += new EventHandler(_StockDistributingLineAction.doFullReportBeforeExecute);
            // btnHiddenZero and btnShowZero have separate handlers, doHiddenZeroQty and
            // doShowZeroQty, rather than one toggle.
            this.btnHiddenZero.Click += new EventHandler(_StockDistributingLineAction.doHiddenZeroQty);
            this.btnShowZero.Click += new EventHandler(_StockDistributingLineAction.doShowZeroQty);
            // __button1 runs doQuery and __button2 runs doSelectFreeItem, fixed by the names
            // passed to GetControl.
            _Button1.Click += new EventHandler(_StockDistributingLineAction.doQuery);
            this.btnorderby.Click += new EventHandler(_StockDistributingLineAction.doorderyby);
            _Button2.Click += new EventHandler(_StockDistributingLineAction.doSelectFreeItem);
        }
    }
}
