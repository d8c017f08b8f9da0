/*
 * Binds the title, date labels, grid and print controls of a history line list to fields, then
 * casts this.Action to ArapHistoryCx_LineAction and subscribes the action's handlers. Loading goes
 * to doFormLoading. __button1 triggers doFilter, while __button2 and a grid row double-click both
 * lead to doShowDetail.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;


namespace CarpaClient.Account {
    public class ArapHistoryCx_LineForm : Form {
        #region Attoris generated props//GEN-BEGIN:props
        internal Galbenia.Windows.Controls.Label lblTitle;
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        /// <summary>
        /// This form uses the plain Galbenia XWGrid type rather than RFGrid.
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction report;
        #endregion Attoris generated props//GEN-END:props


        #region Attoris generated code//GEN-BEGIN:code

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.lblTitle = base.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.startdate = base.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.report = base.GetControl<Galbenia.Windows.Controls.ReportAction>("report");
            // Both unnamed buttons are kept only as locals, so the action cannot reach them
            // through this form's fields.
            var __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            var __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");

            // The cast throws InvalidCastException unless the form's Action is an
            // ArapHistoryCx_LineAction. This ties the form to that action type.
            var action = (ArapHistoryCx_LineAction)this.Action;

            base.Loading += new System.EventHandler(action.doFormLoading);





            // doShowDetail gets either the grid or __button2 as its sender, depending on which
            // route fired.
            this.grid.RowDoubleClick += new System.EventHandler(action.doShowDetail);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            // __button1 is the only control routed to doFilter.
            __button1.Click += new System.EventHandler(action.doFilter);
            __button2.Click += new System.EventHandler(action.doShowDetail);
        }

        #endregion Attoris generated code//GEN-END:code
    }
}
