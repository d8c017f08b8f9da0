/*
 * Binds the detail view's dates, Branch and sKtype selectors, check boxes, CurrQty label, grid and
 * bill button, then hands four events to GoodsStockDstForBillDetailAction. button1 runs doStat,
 * and doShowBill answers both a grid row double-click and btnBill's click. doRowRendering receives
 * each RowRendering event the grid raises.
 */
namespace CarpaClient.Stock
{
    using System;
    using Galbenia.Windows.Controls;
    using CarpaClient.Controls;
    using CarpaClient.SaleSystem;

    /// <summary>
    /// 库存、成本、价格明细
    /// </summary>
    public class GoodsStockDstForBillDetailForm : Form
    {
        #region XamlFields

        internal HiddenField groupidH;

        internal DateEdit startdate;

        internal DateEdit enddate;

        internal XWSelectorEdit Branch;

        internal XWSelectorEdit sKtype;

        internal CheckBox ifshowred;

        internal CheckBox ContainStop;

        internal Label CurrQty;

        internal XWGrid grid;

        internal Button btnBill;
        #endregion XamlFields

        /// <summary>
        /// 创建控件
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.groupidH = this.GetControl<HiddenField>("groupidH");
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.Branch = this.GetControl<XWSelectorEdit>("Branch");
            this.sKtype = this.GetControl<XWSelectorEdit>("sKtype");
            this.ifshowred = this.GetControl<CheckBox>("ifshowred");
            this.ContainStop = this.GetControl<CheckBox>("ContainStop");
            Button button1 = this.GetControl<Button>("__button1");
            this.CurrQty = this.GetControl<Label>("CurrQty");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnBill = this.GetControl<Button>("btnBill");
            GoodsStockDstForBillDetailAction action = ((GoodsStockDstForBillDetailAction)(this.Action));
            button1.Click += new System.EventHandler(action.doStat);
            // The same doShowBill gets both the grid's RowDoubleClick and btnBill's Click, so its
            // sender argument can be either control.
            this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
            // RowRendering uses the generic EventHandler with DataGridRowRenderingEventArgs, so
            // doRowRendering receives per-row event data rather than plain EventArgs.
            this.grid.RowRendering += new System.EventHandler<DataGridRowRenderingEventArgs>(action.doRowRendering);
            this.btnBill.Click += new System.EventHandler(action.doShowBill);
        }
    }
}
