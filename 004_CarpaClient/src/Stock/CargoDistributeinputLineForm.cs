/*
 * Wires a paged grid form to CargoDistributeinputLineAction. A unit drop-down, the grid's
 * SummaryLoaded event, a customer DataPager's page change and four buttons feed seven action
 * handlers, while btnPrint and printPannel are fetched into fields but get no handler here. The
 * paired btnHiddenZero and btnShowZero buttons call two separate handlers, doHiddenZeroQty and
 * doShowZeroQty, rather than one toggle.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Stock
{
    public class CargoDistributeinputLineForm : Form
    {
        protected override void InitializeAction()
        {
            this.unit = (global::Galbenia.Windows.Controls.DropDownEdit)base.GetControl("unit");
            this.grid = (global::Galbenia.Windows.Controls.XWGrid)base.GetControl("grid");
            // pgCustomer's PageIndexChanged is the only paging event wired in this method; the
            // grid itself has no page event attached.
            this.pgCustomer = (global::Galbenia.Windows.Controls.DataPager)base.GetControl("pgCustomer");
            this.btnPrint = (global::Galbenia.Windows.Controls.XWPrintButton)base.GetControl("btnPrint");
            this.btnPrintAll = (global::Galbenia.Windows.Controls.XWPrintButton)base.GetControl("btnPrintAll");
            this.printPannel = (global::Galbenia.Windows.Controls.HSpacer)base.GetControl("printPannel");
            this.btnHiddenZero = (global::Galbenia.Windows.Controls.Button)base.GetControl("btnHiddenZero");
            this.btnShowZero = (global::Galbenia.Windows.Controls.Button)base.GetControl("btnShowZero");
            // __button1 stays a local; its Click subscription to doQuery is its only connection to
            // the action.
            global::Galbenia.Windows.Controls.Button __button1 = (global::Galbenia.Windows.Controls.Button)base.GetControl("__button1");
            CargoDistributeinputLineAction action = ((CargoDistributeinputLineAction)(this.Action));
            this.unit.Change += new System.EventHandler(action.doonchange);
            this.grid.SummaryLoaded += new System.EventHandler(action.doSummaryLoaded);
            this.pgCustomer.PageIndexChanged += new System.EventHandler(action.doCustomerPageIndexChanged);
            // btnPrintAll's Click goes to doFullReportBeforeExecute, while btnPrint, the other
            // print button, gets no Click handler in this method.
            this.btnPrintAll.Click += new System.EventHandler(action.doFullReportBeforeExecute);
            this.btnHiddenZero.Click += new System.EventHandler(action.doHiddenZeroQty);
            this.btnShowZero.Click += new System.EventHandler(action.doShowZeroQty);
            __button1.Click += new System.EventHandler(action.doQuery);
        }

        #region Generated Fields

        internal global::Galbenia.Windows.Controls.DropDownEdit unit;

        internal global::Galbenia.Windows.Controls.XWGrid grid;

        internal global::Galbenia.Windows.Controls.DataPager pgCustomer;

        internal global::Galbenia.Windows.Controls.XWPrintButton btnPrint;

        internal global::Galbenia.Windows.Controls.XWPrintButton btnPrintAll;

        internal global::Galbenia.Windows.Controls.HSpacer printPannel;

        internal global::Galbenia.Windows.Controls.Button btnHiddenZero;

        internal global::Galbenia.Windows.Controls.Button btnShowZero;

        #endregion
    }
}
