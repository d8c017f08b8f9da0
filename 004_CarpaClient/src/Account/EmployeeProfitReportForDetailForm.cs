/*
 * Binds the named controls of a date-range report layout to fields and routes their events to the
 * EmployeeProfitReportForDetailAction held in this.Action. The first unnamed button runs doStat. A
 * grid row double-click and btnBill both reach the same doShowBill handler, and doRowRendering is
 * called for each grid row as it is drawn.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account {
    public class EmployeeProfitReportForDetailForm : Form {
        internal DateEdit startdate;

        internal DateEdit enddate;

        internal CheckBox ifshowred;

        internal XWGrid grid;

        internal Button btnBill;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.ifshowred = this.GetControl<CheckBox>("ifshowred");
            Button b = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnBill = this.GetControl<Button>("btnBill");
            EmployeeProfitReportForDetailAction Action = (EmployeeProfitReportForDetailAction)this.Action;
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(b)).Click += new System.EventHandler(Action.doStat);
            // Shares doShowBill with btnBill below, so the sender is the grid here and the button
            // there.
            this.grid.RowDoubleClick += new System.EventHandler(Action.doShowBill);
            this.grid.RowRendering += new System.EventHandler<DataGridRowRenderingEventArgs>(Action.doRowRendering);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnBill)).Click += new System.EventHandler(Action.doShowBill);
        }
    }
}
