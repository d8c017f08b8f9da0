/*
 * Connects this form's controls to a KinOutStockListAction. InitializeAction fetches twelve named
 * fields and three unnamed buttons and casts the Action. It then attaches handlers to the unit
 * drop-down's Change, the grid's SummaryLoaded, the pager's PageIndexChanged and five button
 * clicks. No form-level Loading or Loaded event is bound in this form.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using CarpaClient.Stock;

namespace CarpaClient.Stock
{
    public class KinOutStockListForm:Form
    {
        #region [InitializeAction]

        /// <summary>
        /// Here startdate is a HiddenField; the start and end values shown to the user are the
        /// Label fields below.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField startdate;
        internal Galbenia.Windows.Controls.Label startLb;
        internal Galbenia.Windows.Controls.Label endLb;
        internal Galbenia.Windows.Controls.DropDownEdit unit;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.DataPager pgCustomer;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrintAll;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button Selbtn;
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.startdate = this.GetControl<Galbenia.Windows.Controls.HiddenField>("startdate");
            this.startLb = this.GetControl<Galbenia.Windows.Controls.Label>("startLb");
            this.endLb = this.GetControl<Galbenia.Windows.Controls.Label>("endLb");
            this.unit = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("unit");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.pgCustomer = this.GetControl<Galbenia.Windows.Controls.DataPager>("pgCustomer");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.btnPrintAll = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrintAll");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.Selbtn = this.GetControl<Galbenia.Windows.Controls.Button>("Selbtn");
            // __button1 is fetched between Selbtn and btnPre, and __button2 and __button3 after
            // btnNext. All three live only in locals.
            Galbenia.Windows.Controls.Button window2004form2button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            Galbenia.Windows.Controls.Button window2004form2button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button window2004form2button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            // The cast throws InvalidCastException before any subscription if Action is not a
            // KinOutStockListAction.
            KinOutStockListAction action = ((KinOutStockListAction)(this.Action));
            this.unit.Change += new System.EventHandler(action.doonchange);
            // SummaryLoaded is a grid event distinct from row events. Only this one grid event is
            // bound here.
            this.grid.SummaryLoaded += new System.EventHandler(action.doSummaryLoaded);
            // The pager's PageIndexChanged uses plain EventHandler, so doCustomerPageIndexChanged
            // receives EventArgs.
            this.pgCustomer.PageIndexChanged += new System.EventHandler(action.doCustomerPageIndexChanged);
            // Only btnPrintAll of the two XWPrintButtons gets a Click handler; btnPrint, btnPre
            // and btnNext get none in this method.
            this.btnPrintAll.Click += new System.EventHandler(action.doFullReportBeforeExecute);
            this.Selbtn.Click += new System.EventHandler(action.DoSelect);
            window2004form2button1.Click += new System.EventHandler(action.doQuery);
            window2004form2button2.Click += new System.EventHandler(action.doShowLine);
            window2004form2button3.Click += new System.EventHandler(action.doconfig);
        }

        #endregion
    }
}
