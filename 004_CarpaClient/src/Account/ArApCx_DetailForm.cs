/*
 * Fetches the form's named controls into fields and routes their events to handler methods on the
 * form's ArApCx_DetailAction. InitializeAction works in three steps: it looks up every control by
 * its name string, casts this.Action to that action type, and then attaches the handlers. Each
 * field is therefore set before any handler is attached. Two routes lead to doShowBill: a grid row
 * double-click and the unnamed __button1. The two zero-quantity buttons each call their own
 * handler, and the form's Loading event goes to doFormLoading.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;


namespace CarpaClient.Account {
    /// <summary>
    /// The InitializeAction override is the class's only member besides the fields. The fields are
    /// internal, so other code in the assembly can read them once that override has run.
    /// </summary>
    public class ArApCx_DetailForm : Form {
        #region Attoris generated props//GEN-BEGIN:props
        /// <summary>
        /// These label fields stay null until InitializeAction assigns them, so nothing may read
        /// them earlier.
        /// </summary>
        internal Galbenia.Windows.Controls.Label lblTitle;
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal Galbenia.Windows.Controls.Label pretext;
        internal Galbenia.Windows.Controls.Label pretotal;
        internal Galbenia.Windows.Controls.Label npretext;
        internal Galbenia.Windows.Controls.Label npretotal;
        internal Galbenia.Windows.Controls.Label cfullname;
        /// <summary>
        /// This grid is typed CarpaClient.Controls.RFGrid, not the Galbenia XWGrid that some other
        /// forms in this namespace use. Its RowRendering event is subscribed below.
        /// </summary>
        internal CarpaClient.Controls.RFGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction report;
        internal Galbenia.Windows.Controls.Button btnQuery;
        internal Galbenia.Windows.Controls.Button btnHiddenZero;
        internal Galbenia.Windows.Controls.Button btnShowZero;
        internal Galbenia.Windows.Controls.Button btnShowAnotherBill;
        internal Galbenia.Windows.Controls.Button btnExplan;
        #endregion Attoris generated props//GEN-END:props


        #region Attoris generated code//GEN-BEGIN:code

        /// <summary>
        /// Because of DebuggerNonUserCode, a debugger with Just My Code steps over this method.
        /// Breakpoints belong in the action handlers instead.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.lblTitle = base.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.startdate = base.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.pretext = base.GetControl<Galbenia.Windows.Controls.Label>("pretext");
            this.pretotal = base.GetControl<Galbenia.Windows.Controls.Label>("pretotal");
            this.npretext = base.GetControl<Galbenia.Windows.Controls.Label>("npretext");
            this.npretotal = base.GetControl<Galbenia.Windows.Controls.Label>("npretotal");
            this.cfullname = base.GetControl<Galbenia.Windows.Controls.Label>("cfullname");
            this.grid = base.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.report = base.GetControl<Galbenia.Windows.Controls.ReportAction>("report");
            this.btnQuery = base.GetControl<Galbenia.Windows.Controls.Button>("btnQuery");
            this.btnHiddenZero = base.GetControl<Galbenia.Windows.Controls.Button>("btnHiddenZero");
            this.btnShowZero = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowZero");
            this.btnShowAnotherBill = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowAnotherBill");
            // __button1 is a local, not a field, so the action cannot reach it through this form's
            // members. The string passed to GetControl is its lookup name and must change whenever
            // the layout renames it.
            var __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnExplan = base.GetControl<Galbenia.Windows.Controls.Button>("btnExplan");

            // If this.Action is not an ArApCx_DetailAction or a subclass of it, the cast throws
            // InvalidCastException, so this form only works with that action type. The cast is
            // also what lets the compiler check each handler name below.
            var action = (ArApCx_DetailAction)this.Action;

            // The order of these += lines fixes only the order of attachment. It does not decide
            // which event fires first.
            base.Loading += new System.EventHandler(action.doFormLoading);









            this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            // RowMouseEnter and RowRendering use the generic EventHandler with their own EventArgs
            // types, so the matching action methods must take exactly those argument types.
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRowRendering);
            this.btnQuery.Click += new System.EventHandler(action.doQuery);
            // Hiding and showing zero quantities are two separate handlers on two buttons, not one
            // toggle.
            this.btnHiddenZero.Click += new System.EventHandler(action.doHiddenZeroQty);
            this.btnShowZero.Click += new System.EventHandler(action.doShowZeroQty);
            this.btnShowAnotherBill.Click += new System.EventHandler(action.doShowAnotherBill);
            __button1.Click += new System.EventHandler(action.doShowBill);
            this.btnExplan.Click += new System.EventHandler(action.doDz);
        }

        #endregion Attoris generated code//GEN-END:code
    }
}
