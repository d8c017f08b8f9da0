/*
 * Binds a layered bill-list form to a SearchOtherInBillTreeAction. The two date Labels and the
 * stype TextLabel get no handlers. On the grid, a NonNextLayerDoubleClick runs doShowDetail and
 * RowMouseEnter runs doRowMouseEnter. The first unnamed button runs doInput, the second runs
 * doShowDetail and the third runs doShowLine, so double-clicking a row and clicking __button2 end
 * in the same handler.
 */
using CarpaClient.OtherInOutBill;
namespace SelneFen.OtherInOutBill
{
    using Galbenia;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class SearchOtherInBillTreeForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal Galbenia.Windows.Controls.TextLabel stype;
        internal Galbenia.Windows.Controls.XWGrid grid;
        /// <summary>
        /// print, btnPre and btnNext are stored without subscriptions in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton print;
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.stype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.print = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("print");
            // __button1 is fetched between print and btnPre and, like __button2 and __button3,
            // held only in a local.
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            // The grid is cast two ways below: to XWGrid for NonNextLayerDoubleClick and to
            // DataGrid for RowMouseEnter, which selects where each event is taken from.
            SearchOtherInBillTreeAction __action = (SearchOtherInBillTreeAction)this.Action;
            ((Galbenia.Windows.Controls.XWGrid)(this.grid)).NonNextLayerDoubleClick += new System.EventHandler(__action.doShowDetail);
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(__action.doRowMouseEnter);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(__action.doInput);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button2)).Click += new System.EventHandler(__action.doShowDetail);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button3)).Click += new System.EventHandler(__action.doShowLine);
        }
    }
}
