/*
 * Looks up the purchase-statistics list form's four hidden fields, title and product labels, unit
 * drop-down, grid, print controls and seven buttons by name, then wires them to the cast
 * StatTypeBuyListBaseAction. The form's Loading event runs doLoading, a unit change runs
 * doonchange, and the grid reports row rendering, row hover and its NonNextLayerDoubleClick event.
 * Each button click, including the unnamed __button1, goes to a handler on the same action.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.Stat
{

    public class StatTypeBuyListBaseForm : Form
    {
        /// <summary>
        /// The four hidden fields and the two labels get no handler in this class; they are only
        /// looked up and exposed internally.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField billType;
        internal Galbenia.Windows.Controls.HiddenField DisplayZero;
        internal Galbenia.Windows.Controls.HiddenField isadvantagetotal;
        internal Galbenia.Windows.Controls.HiddenField ispricetotal;
        internal Galbenia.Windows.Controls.Label lblTitle;
        internal Galbenia.Windows.Controls.TextLabel pty;
        internal Galbenia.Windows.Controls.DropDownEdit unit;
        internal Galbenia.Windows.Controls.XWGrid grid;
        /// <summary>
        /// btnPrint and printPannel are fetched but, unlike the buttons below, no click handler is
        /// attached to them here.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button btnBillType;
        internal Galbenia.Windows.Controls.Button btnMonth;
        internal Galbenia.Windows.Controls.Button btnLine;
        internal Galbenia.Windows.Controls.Button btnMx;
        internal Galbenia.Windows.Controls.Button btnSaleTotalDetail;
        internal Galbenia.Windows.Controls.Button btnShowZero;

        protected override void InitializeAction()
        {
            this.billType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("billType");
            this.DisplayZero = base.GetControl<Galbenia.Windows.Controls.HiddenField>("DisplayZero");
            this.isadvantagetotal = base.GetControl<Galbenia.Windows.Controls.HiddenField>("isadvantagetotal");
            this.ispricetotal = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ispricetotal");
            this.lblTitle = base.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.pty = base.GetControl<Galbenia.Windows.Controls.TextLabel>("pty");
            this.unit = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("unit");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            // __button1 is looked up between printPannel and btnBillType and kept only as a local;
            // its click runs doGridPagerRefresh.
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnBillType = base.GetControl<Galbenia.Windows.Controls.Button>("btnBillType");
            this.btnMonth = base.GetControl<Galbenia.Windows.Controls.Button>("btnMonth");
            this.btnLine = base.GetControl<Galbenia.Windows.Controls.Button>("btnLine");
            this.btnMx = base.GetControl<Galbenia.Windows.Controls.Button>("btnMx");
            this.btnSaleTotalDetail = base.GetControl<Galbenia.Windows.Controls.Button>("btnSaleTotalDetail");
            this.btnShowZero = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowZero");
            StatTypeBuyListBaseAction action = ((StatTypeBuyListBaseAction)(this.Action));
            base.Loading += new System.EventHandler(action.doLoading);
            this.unit.Change += new System.EventHandler(action.doonchange);
            // RowRendering uses a typed handler with DataGridRowRenderingEventArgs, unlike the
            // plain EventHandler events around it.
            this.grid.RowRendering += new System.EventHandler<DataGridRowRenderingEventArgs>(action.doRending);
            // doShowDetail is shared: the grid's NonNextLayerDoubleClick and the btnMx button both
            // call it.
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
            this.grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            __button1.Click += new System.EventHandler(action.doGridPagerRefresh);
            // btnBillType, btnMonth, btnLine, btnSaleTotalDetail and btnShowZero each have a
            // handler of their own, with no sharing among them.
            this.btnBillType.Click += new System.EventHandler(action.doBillType);
            this.btnMonth.Click += new System.EventHandler(action.doMonth);
            this.btnLine.Click += new System.EventHandler(action.doShowLine);
            this.btnMx.Click += new System.EventHandler(action.doShowDetail);
            this.btnSaleTotalDetail.Click += new System.EventHandler(action.doSaleTotalDetail);
            this.btnShowZero.Click += new System.EventHandler(action.doShowZero);
        }
    }
}
