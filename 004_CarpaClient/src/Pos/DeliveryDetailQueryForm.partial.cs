/*
 * Binds a result form to DeliveryDetailQueryAction. InitializeAction stores the date labels, two
 * text labels, an XWGrid, the print controls and two zero buttons in fields. It then forwards the
 * grid's double-click and row rendering, plus four button clicks, to the action.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Pos
{
    public class DeliveryDetailQueryForm : Galbenia.Windows.Controls.Form
    {
        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            // ktypeid1 and ktypeid are separate TextLabel controls whose names differ only by the
            // trailing 1.
            this.ktypeid1 = base.GetControl<Galbenia.Windows.Controls.TextLabel>("ktypeid1");
            this.ktypeid = base.GetControl<Galbenia.Windows.Controls.TextLabel>("ktypeid");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // btnPrint, printGrid and printPannel are stored, but none of them gets a handler
            // here.
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printGrid = base.GetControl<Galbenia.Windows.Controls.ReportAction>("printGrid");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnHiddenZero = base.GetControl<Galbenia.Windows.Controls.Button>("btnHiddenZero");
            this.btnShowZero = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowZero");
            Galbenia.Windows.Controls.Button button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            DeliveryDetailQueryAction action = (DeliveryDetailQueryAction)this.Action;
            // Row double-click and button2 both go to doShowBill, so one handler serves both a
            // grid gesture and a button.
            this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
            // doRowRendering receives DataGridRowRenderingEventArgs through the generic
            // EventHandler<T>.
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRowRendering);
            // __button1 runs doQuery and, like __button2, exists only as a local.
            button1.Click += new System.EventHandler(action.doQuery);
            this.btnHiddenZero.Click += new System.EventHandler(action.doHiddenZeroQty);
            this.btnShowZero.Click += new System.EventHandler(action.doShowZeroQty);
            button2.Click += new System.EventHandler(action.doShowBill);
        }

        internal Galbenia.Windows.Controls.Label startdate;

        internal Galbenia.Windows.Controls.Label enddate;

        internal Galbenia.Windows.Controls.TextLabel ktypeid1;

        internal Galbenia.Windows.Controls.TextLabel ktypeid;

        internal Galbenia.Windows.Controls.XWGrid grid;

        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;

        internal Galbenia.Windows.Controls.ReportAction printGrid;

        internal Galbenia.Windows.Controls.HSpacer printPannel;

        internal Galbenia.Windows.Controls.Button btnHiddenZero;

        internal Galbenia.Windows.Controls.Button btnShowZero;
    }
}
