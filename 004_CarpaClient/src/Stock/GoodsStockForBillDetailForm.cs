/*
 * Connects a bill detail query form to its action. The filter editors, two check boxes, the
 * CurrQty label, the grid and btnBill are stored in internal fields. The local query button runs
 * doStat, and the grid's row rendering is passed to doRowRendering.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stock
{
    public class GoodsStockForBillDetailForm : Form
    {
        #region InitializeAction Method

        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal CheckBox ifshowred;
        internal CheckBox ContainStop;
        internal Label CurrQty;
        internal XWGrid grid;
        internal Button btnBill;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            Branch = GetControl<XWSelectorEdit>("Branch");
            sKtype = GetControl<XWSelectorEdit>("sKtype");
            ifshowred = GetControl<CheckBox>("ifshowred");
            ContainStop = GetControl<CheckBox>("ContainStop");
            Button btnQuery = GetControl<Button>("__button1");
            // CurrQty is kept as a field so code outside this method can set its text; nothing
            // here sets it.
            CurrQty = GetControl<Label>("CurrQty");
            grid = GetControl<XWGrid>("grid");
            btnBill = GetControl<Button>("btnBill");
            GoodsStockForBillDetailAction action = (GoodsStockForBillDetailAction)Action;
            btnQuery.Click += new EventHandler(action.doStat);
            // Row double-click and btnBill share doShowBill, so that handler gets either the grid
            // or the button as sender.
            grid.RowDoubleClick += new EventHandler(action.doShowBill);
            grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRowRendering);
            btnBill.Click += new EventHandler(action.doShowBill);
        }
        #endregion
    }
}
