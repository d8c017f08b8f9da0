/*
 * Binds the filters of a bill-detail query to QuerybuyListForBillDetailAction, together with the
 * grid and btnBill. The filters are the Branch and sKtype selectors, a date range, the sPtype and
 * sBtype selectors, a Filter drop-down and the ifshowred check box. The first unnamed button runs
 * doStat, and doShowBill answers both a row double-click and btnBill. doRowRendering is called for
 * each grid row as it is drawn.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Buy {
    public class QuerybuyListForBillDetailForm : Form {
        internal XWSelectorEdit Branch;

        internal XWSelectorEdit sKtype;

        internal DateEdit startdate;

        internal DateEdit enddate;

        internal XWSelectorEdit sPtype;

        internal XWSelectorEdit sBtype;

        internal DropDownEdit Filter;

        internal CheckBox ifshowred;

        internal XWGrid grid;

        internal Button btnBill;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.Branch = this.GetControl<XWSelectorEdit>("Branch");
            this.sKtype = this.GetControl<XWSelectorEdit>("sKtype");
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.sPtype = this.GetControl<XWSelectorEdit>("sPtype");
            this.sBtype = this.GetControl<XWSelectorEdit>("sBtype");
            this.Filter = this.GetControl<DropDownEdit>("Filter");
            this.ifshowred = this.GetControl<CheckBox>("ifshowred");
            Button b = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnBill = this.GetControl<Button>("btnBill");
            // The cast throws InvalidCastException if the form carries another action type, and it
            // does so before any handler is attached.
            QuerybuyListForBillDetailAction Action = (QuerybuyListForBillDetailAction)this.Action;
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(b)).Click += new System.EventHandler(Action.doStat);
            // Shares doShowBill with btnBill, so this handler sees the grid as sender here and the
            // button on the Click below.
            this.grid.RowDoubleClick += new System.EventHandler(Action.doShowBill);
            this.grid.RowRendering += new System.EventHandler<DataGridRowRenderingEventArgs>(Action.doRowRendering);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnBill)).Click += new System.EventHandler(Action.doShowBill);
        }
    }
}
