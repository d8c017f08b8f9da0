/*
 * Fills this form's label, grid and print button fields, then wires the grid, its multi-select
 * column and five buttons to the action. Two grid events feed doRender per row and doDisableRow
 * after data binding, and the column's Change goes to doMulCols. Each button has its own handler:
 * DoQuery, doViewCard, doViewBill, doViewVoucher and doZJ.
 */
namespace CarpaClient.Account {
    public class DepreciationScheduleOfMonthForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.Label Title;
        internal Galbenia.Windows.Controls.TextLabel branch;
        internal Galbenia.Windows.Controls.TextLabel department;
        internal Galbenia.Windows.Controls.TextLabel inidatetime;
        internal Galbenia.Windows.Controls.TextLabel zjrange;
        internal Galbenia.Windows.Controls.TextLabel planstate;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.Title = this.GetControl<Galbenia.Windows.Controls.Label>("Title");
            this.branch = this.GetControl<Galbenia.Windows.Controls.TextLabel>("branch");
            this.department = this.GetControl<Galbenia.Windows.Controls.TextLabel>("department");
            this.inidatetime = this.GetControl<Galbenia.Windows.Controls.TextLabel>("inidatetime");
            this.zjrange = this.GetControl<Galbenia.Windows.Controls.TextLabel>("zjrange");
            this.planstate = this.GetControl<Galbenia.Windows.Controls.TextLabel>("planstate");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The multi-select column is fetched by its generated name, and that string must match
            // the page exactly, characters included. The column lives only in this local and in
            // its Change subscription.
            Galbenia.Windows.Controls.MultiSelectColumn __卍grid卍multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            // The five buttons are locals, reachable after this method only through their Click
            // subscriptions.
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button __button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            Galbenia.Windows.Controls.Button __button5 = this.GetControl<Galbenia.Windows.Controls.Button>("__button5");
            DepreciationScheduleOfMonthAction action = (DepreciationScheduleOfMonthAction)base.Action;
            // RowRendering carries DataGridRowRenderingEventArgs, so doRender gets per-row render
            // arguments.
            grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRender);
            // AfterDataBind uses plain EventArgs. doDisableRow is attached after doRender, but the
            // grid decides when each event fires.
            grid.AfterDataBind += new System.EventHandler(action.doDisableRow);
            // doMulCols receives ColumnChangeEventArgs from the column.
            __卍grid卍multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doMulCols);
            __button1.Click += new System.EventHandler(action.DoQuery);
            __button2.Click += new System.EventHandler(action.doViewCard);
            __button3.Click += new System.EventHandler(action.doViewBill);
            __button4.Click += new System.EventHandler(action.doViewVoucher);
            __button5.Click += new System.EventHandler(action.doZJ);
        }
    }
}
