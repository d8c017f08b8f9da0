/*
 * Binds a list screen to BTypeSaleOrderDistributingListAction through a unit drop-down, a
 * summarised grid with a pager, print buttons with report actions, and buttons for input, line and
 * detail views. InitializeAction fetches seventeen controls by name, then subscribes nine
 * handlers. Labels, panels and the layer buttons are stored without events.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Sale {
    public class BTypeSaleOrderDistributingListForm:Form {
        internal Galbenia.Windows.Controls.Label lblReport;
        internal Galbenia.Windows.Controls.HPanel HPanel;
        internal Galbenia.Windows.Controls.Label lblStartDate;
        internal Galbenia.Windows.Controls.Label lblendDate;
        internal Galbenia.Windows.Controls.DropDownEdit unit;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.DataPager pgCustomer;
        /// <summary>
        /// Of the two print buttons, only btnPrintAll gets a Click handler,
        /// doFullReportBeforeExecute. btnPrint, tReport and tAllReport are only stored in fields
        /// here.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction tReport;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrintAll;
        internal Galbenia.Windows.Controls.ReportAction tAllReport;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button btnInput;
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        internal Galbenia.Windows.Controls.Button btnLine;
        internal Galbenia.Windows.Controls.Button btnMx;
        protected override void InitializeAction() {
            this.lblReport = base.GetControl<Galbenia.Windows.Controls.Label>("lblReport");
            this.HPanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("HPanel");
            this.lblStartDate = base.GetControl<Galbenia.Windows.Controls.Label>("lblStartDate");
            this.lblendDate = base.GetControl<Galbenia.Windows.Controls.Label>("lblendDate");
            this.unit = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("unit");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.pgCustomer = base.GetControl<Galbenia.Windows.Controls.DataPager>("pgCustomer");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.tReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");
            this.btnPrintAll = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrintAll");
            this.tAllReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("tAllReport");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnInput = base.GetControl<Galbenia.Windows.Controls.Button>("btnInput");
            this.btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            this.btnLine = base.GetControl<Galbenia.Windows.Controls.Button>("btnLine");
            this.btnMx = base.GetControl<Galbenia.Windows.Controls.Button>("btnMx");
            BTypeSaleOrderDistributingListAction action = ((BTypeSaleOrderDistributingListAction)(this.Action));
            // Changing the unit drop-down calls doonchange. It is subscribed first, but all
            // controls are already fetched, so the order among these subscriptions does not matter
            // for null references.
            this.unit.Change += new System.EventHandler(action.doonchange);
            this.grid.SummaryLoaded += new System.EventHandler(action.doSummaryLoaded);
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
            // RowMouseEnter takes the typed DataGridRowMouseEnterEventArgs, unlike the plain
            // EventHandler subscriptions around it, so its handler must match that signature to
            // compile.
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.RowMouseEnter);
            // Page changes in pgCustomer go to doCustomerPageIndexChanged. This is the only pager
            // event wired in this class.
            this.pgCustomer.PageIndexChanged += new System.EventHandler(action.doCustomerPageIndexChanged);
            this.btnPrintAll.Click += new System.EventHandler(action.doFullReportBeforeExecute);
            this.btnInput.Click += new System.EventHandler(action.doInput);
            this.btnLine.Click += new System.EventHandler(action.doShowLine);
            // btnMx and the grid's NonNextLayerDoubleClick both end in doShowDetail. A change to
            // that handler therefore alters both the button path and the double-click path, while
            // btnLine goes to doShowLine instead.
            this.btnMx.Click += new System.EventHandler(action.doShowDetail);
        }
    }
}
