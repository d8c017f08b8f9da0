/*
 * Wires a paged list form: the grid's summary, data-bind, hover and non-next-layer double-click
 * events, the pager's page change, a print button and four unnamed buttons all go to an
 * AllotDistQueryListAction. Two hidden fields, two labels, the grid, the pager and the layer
 * navigation buttons are kept in fields.
 */
namespace CarpaClient.Stock
{
    using Galbenia.Windows.Controls;
    using System.IO.IsolatedStorage;
    using CarpaClient.Stock;
    using CarpaClient.Utils;
    using System;
    using System.Windows.Browser;


    public class AllotDistQueryListForm : Form
    {
        internal HiddenField showje;
        internal HiddenField showdbc;
        internal Label startTimeLB;
        internal Label endTimeLB;
        internal XWGrid grid;
        internal DataPager pgCustomer;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.showje = base.GetControl<HiddenField>("showje");
            this.showdbc = base.GetControl<HiddenField>("showdbc");
            this.startTimeLB = base.GetControl<Label>("startTimeLB");
            this.endTimeLB = base.GetControl<Label>("endTimeLB");
            this.grid = base.GetControl<XWGrid>("grid");
            this.pgCustomer = base.GetControl<DataPager>("pgCustomer");
            // The print button and __button1 to __button4 stay locals, so after this method the
            // form holds none of them in a field.
            XWPrintButton __xWPrintButton1 = base.GetControl<XWPrintButton>("__xWPrintButton1");
            Button __button1 = base.GetControl<Button>("__button1");
            // btnPre and btnNext are stored, but they get no subscription in this method.
            this.btnPre = base.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<XWNextLayerButton>("btnNext");
            Button __button2 = base.GetControl<Button>("__button2");
            Button __button3 = base.GetControl<Button>("__button3");
            Button __button4 = base.GetControl<Button>("__button4");
            AllotDistQueryListAction action = (AllotDistQueryListAction)this.Action;
            this.grid.SummaryLoaded += new System.EventHandler(action.doSummaryLoaded);
            this.grid.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
            this.grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(action.doMouseEnter);
            // NonNextLayerDoubleClick and __button3 both lead to doShowDetail, so the handler may
            // be called with the grid or the button as sender.
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
            this.pgCustomer.PageIndexChanged += new System.EventHandler(action.doCustomerPageIndexChanged);
            // __xWPrintButton1's Click is routed to doFullReportBeforeExecute; this is the only
            // subscription on the print button here.
            __xWPrintButton1.Click += new System.EventHandler(action.doFullReportBeforeExecute);
            __button1.Click += new System.EventHandler(action.doShowInput);
            __button2.Click += new System.EventHandler(action.doShowLine);
            __button3.Click += new System.EventHandler(action.doShowDetail);
            __button4.Click += new System.EventHandler(action.doShowConfig);
        }
    }
}
