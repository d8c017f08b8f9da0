/*
 * Wires a stat report form that shows a name, a hint and a text label above a grid. A print report
 * action is looked up the same way as the controls. The action handles the form's Loading event
 * and the grid's row rendering.
 */
namespace CarpaClient.QP.Stat
{
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using CarpaClient.Controls;
    using Galbenia.Windows.Controls;
    
    public class StatReportForm : Form
    {
        internal Label repName;
        
        internal Label hint;
        
        internal TextLabel sfullname;
        
        internal XWGrid grid;
        
        /// <summary>
        /// printGrid is a ReportAction rather than a button, yet it is fetched through the same
        /// GetControl lookup.
        /// </summary>
        internal ReportAction printGrid;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.repName = this.GetControl<Label>("repName");
            this.hint = this.GetControl<Label>("hint");
            this.sfullname = this.GetControl<TextLabel>("sfullname");
            this.grid = this.GetControl<XWGrid>("grid");
            this.printGrid = this.GetControl<ReportAction>("printGrid");
            StatReportAction action = ((StatReportAction)(this.Action));
            this.Loading += new System.EventHandler(action.doFormLoading);
            // The grid raises RowRendering, and doRowRendering receives
            // DataGridRowRenderingEventArgs for the row being rendered.
            this.grid.RowRendering += new System.EventHandler<DataGridRowRenderingEventArgs>(action.doRowRendering);
        }
    }
}
