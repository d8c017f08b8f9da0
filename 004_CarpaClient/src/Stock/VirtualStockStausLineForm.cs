/*
 * Looks up the stock-status line form's hidden fields, labels, unit drop-down, grid, print
 * controls, a report action and a row of buttons by name. It then wires the form's Loading event,
 * unit change, grid double-click and row hover, and nine button clicks to the cast
 * VirtualStockStausLineAction. Six of those buttons are unnamed locals; the others are stored in
 * internal fields.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.Stock
{
    /// <summary>
    /// 查看商品的库存情况，明细到商品仓库
    /// </summary>
    public class VirtualStockStausLineForm : Form
    {
        /// <summary>
        /// The five hidden fields, ktypename and ktypename1 among them, are only looked up; no
        /// handler is attached to them here.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField ktypeid;
        internal Galbenia.Windows.Controls.HiddenField showptypeinfo;
        internal Galbenia.Windows.Controls.HiddenField ktypename;
        internal Galbenia.Windows.Controls.HiddenField ktypename1;
        internal Galbenia.Windows.Controls.HiddenField stypeid;
        internal Galbenia.Windows.Controls.Label TitleLabel;
        internal Galbenia.Windows.Controls.TextLabel strhint;
        internal Galbenia.Windows.Controls.TextLabel pty;
        internal Galbenia.Windows.Controls.DropDownEdit unit;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal XWPrintButton btnPrint;

        /// <summary>
        /// ReportAction is fetched through GetControl like the visual controls, under the name
        /// ReportAction, and stored in an internal field of the same name.
        /// </summary>
        internal Galbenia.Windows.Controls.ReportAction ReportAction;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button btnHiddenZero;
        internal Galbenia.Windows.Controls.Button btnShowZero;
        internal Galbenia.Windows.Controls.Button BtnShowUnit;
        protected override void InitializeAction()
        {
            this.ktypeid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ktypeid");
            this.showptypeinfo = base.GetControl<Galbenia.Windows.Controls.HiddenField>("showptypeinfo");
            this.ktypename = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ktypename");
            this.ktypename1 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ktypename1");
            this.stypeid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("stypeid");
            this.TitleLabel = base.GetControl<Galbenia.Windows.Controls.Label>("TitleLabel");
            this.strhint = base.GetControl<Galbenia.Windows.Controls.TextLabel>("strhint");
            this.pty = base.GetControl<Galbenia.Windows.Controls.TextLabel>("pty");
            this.unit = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("unit");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.ReportAction = base.GetControl<Galbenia.Windows.Controls.ReportAction>("ReportAction");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnHiddenZero = base.GetControl<Galbenia.Windows.Controls.Button>("btnHiddenZero");
            this.btnShowZero = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowZero");
            // Four unnamed buttons are fetched here and two more after BtnShowUnit; all six stay
            // locals, reached only through the Click handlers attached below.
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button __button4 = base.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            this.BtnShowUnit = base.GetControl<Galbenia.Windows.Controls.Button>("BtnShowUnit");
            Galbenia.Windows.Controls.Button __button5 = base.GetControl<Galbenia.Windows.Controls.Button>("__button5");
            Galbenia.Windows.Controls.Button __button6 = base.GetControl<Galbenia.Windows.Controls.Button>("__button6");
            VirtualStockStausLineAction action = ((VirtualStockStausLineAction)(this.Action));
            base.Loading += new System.EventHandler(action.DoFormLoading);
            this.unit.Change += new System.EventHandler(action.doonchange);
            // Double-clicking a grid row runs doShowDetail, while __button5 runs the separate
            // doDetail and __button6 runs doDetailVirtualStock.
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
            // RowMouseEnter uses DataGridRowMouseEnterEventArgs, and its handler is named
            // RowMouseEnter, without the do prefix the other handlers carry.
            this.grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(action.RowMouseEnter);
            // btnHiddenZero and btnShowZero go to separate handlers, doHiddenZeroQty and
            // doShowZeroQty, rather than one shared handler.
            this.btnHiddenZero.Click += new System.EventHandler(action.doHiddenZeroQty);
            this.btnShowZero.Click += new System.EventHandler(action.doShowZeroQty);
            __button1.Click += new System.EventHandler(action.doSort);
            __button2.Click += new System.EventHandler(action.doDistribute);
            __button3.Click += new System.EventHandler(action.doSelectStock);
            __button4.Click += new System.EventHandler(action.doPtypeQuery);
            // BtnShowUnit is stored in a field, unlike the unnamed buttons around it, so other
            // code in the assembly can reach it.
            this.BtnShowUnit.Click += new System.EventHandler(action.doShowUnit);
            __button5.Click += new System.EventHandler(action.doDetail);
            __button6.Click += new System.EventHandler(action.doDetailVirtualStock);
        }
    }
}
