/*
 * Fetches a name box, a year spin edit, a comment box, a grid, quick-create and print controls and
 * an OK button into fields. It then routes the grid's SelectionBeforeChanged and the Clicks of
 * QCreate and BtnOk to SalePeriodItemEditAction. Print and PrintReport, along with the limit
 * hidden fields, are fetched but get no handler here.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;
namespace CarpaClient.Report.SalePeriod
{
    public class SalePeriodItemEditForm : Form
    {
        internal HiddenField limit;
        internal HiddenField limittype;
        internal GraspTextEdit SPGName;
        internal GraspSpinEdit SPGYear;
        internal GraspTextEdit SPGComment;
        internal GraspGrid MainGrid;
        internal GraspButton QCreate;
        internal GraspXWPrintButton Print;
        internal ReportAction PrintReport;
        internal GraspButton BtnOk;
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.limit = this.GetControl<HiddenField>("limit");
            this.limittype = this.GetControl<HiddenField>("limittype");
            this.SPGName = this.GetControl<GraspTextEdit>("SPGName");
            this.SPGYear = this.GetControl<GraspSpinEdit>("SPGYear");
            this.SPGComment = this.GetControl<GraspTextEdit>("SPGComment");
            this.MainGrid = this.GetControl<GraspGrid>("MainGrid");
            this.QCreate = this.GetControl<GraspButton>("QCreate");
            this.Print = this.GetControl<GraspXWPrintButton>("Print");
            this.PrintReport = this.GetControl<ReportAction>("PrintReport");
            this.BtnOk = this.GetControl<GraspButton>("BtnOk");
            SalePeriodItemEditAction action = (SalePeriodItemEditAction)this.Action;
            // SelectionBeforeChanged is the grid's only hooked event; no handler for a later
            // selection event is attached here.
            this.MainGrid.SelectionBeforeChanged += new EventHandler(action.DoSelectionBeforeChanged);
            this.QCreate.Click += new EventHandler(action.DoQCreateClick);
            this.BtnOk.Click += new EventHandler(action.DoOK);
        }
    }
}
