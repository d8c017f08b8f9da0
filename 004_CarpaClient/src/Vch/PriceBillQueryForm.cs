/*
 * Binds the price-bill query form's controls and sends their events to a PriceBillQueryAction.
 * InitializeAction fetches every control by its layout name and keeps the three unnamed buttons in
 * locals. It then attaches handlers for form Loading, grid data binding and double-click, and one
 * Click per button. The grid's NonNextLayerDoubleClick and the originalBill button both run
 * doShowBill.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Vch
{
    public class PriceBillQueryForm : Form
    {
        /// <summary>
        /// lbltitle, btnPrint, tReport and printPannel are stored without any handlers in this
        /// class.
        /// </summary>
        internal Galbenia.Windows.Controls.Label lbltitle;
        internal CarpaClient.Controls.RFGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction tReport;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button originalBill;
        internal Galbenia.Windows.Controls.Button btn_showHistory;
        internal Galbenia.Windows.Controls.Button btnDel;

        /// <summary>
        /// Setup is done in InitializeAction instead of here.
        /// </summary>
        public PriceBillQueryForm()
        {

        }
        protected override void InitializeAction()
        {
            this.lbltitle = this.GetControl<Galbenia.Windows.Controls.Label>("lbltitle");
            this.grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.tReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            // selectButton, bargainButton and noBargainButton are kept only in locals keyed
            // __button1 to __button3, and nothing else in the class refers to them.
            Galbenia.Windows.Controls.Button selectButton = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.originalBill = this.GetControl<Galbenia.Windows.Controls.Button>("originalBill");
            this.btn_showHistory = this.GetControl<Galbenia.Windows.Controls.Button>("btn_showHistory");
            Galbenia.Windows.Controls.Button bargainButton = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button noBargainButton = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            this.btnDel = this.GetControl<Galbenia.Windows.Controls.Button>("btnDel");
            // The cast throws InvalidCastException if the form's action is of another type, and
            // then no handler is attached.
            PriceBillQueryAction action = ((PriceBillQueryAction)(base.Action));
            // DoFormLoading runs on the form's Loading event, separately from the grid's
            // AfterDataBind handler that is wired below.
            this.Loading += new System.EventHandler(action.DoFormLoading);
            // doShowBill is also the Click handler of originalBill, so a change to it affects both
            // the double-click and the button.
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowBill);
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).AfterDataBind += new System.EventHandler(action.doAfterDataBind);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(selectButton)).Click += new System.EventHandler(action.DoSelecter);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.originalBill)).Click += new System.EventHandler(action.doShowBill);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btn_showHistory)).Click += new System.EventHandler(action.doShowHistory);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(bargainButton)).Click += new System.EventHandler(action.DoBargain);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(noBargainButton)).Click += new System.EventHandler(action.DoNoBargain);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnDel)).Click += new System.EventHandler(action.DoDeletedOrder);
        }
    }
}
