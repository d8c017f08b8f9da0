/*
 * Looks up a hidden id field, the grid, print controls and two buttons, then routes grid and
 * button events to the form's EmployeeLiftPtypeDetailBaseAction. A row double-click and
 * __button2's click both call doShowDetail, so either path runs the same handler.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls;
namespace CarpaClient.Stat
{
    public class EmployeeLiftPtypeDetailBaseForm : Form
    {
        internal Galbenia.Windows.Controls.HiddenField etypeid;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            etypeid = GetControl<Galbenia.Windows.Controls.HiddenField>("etypeid");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            printPannel = GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button __button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            CarpaClient.Stat.EmployeeLiftPtypeDetailBaseAction __action = (CarpaClient.Stat.EmployeeLiftPtypeDetailBaseAction)Action;
            // etypeid, btnPrint and printPannel are stored but get no handler in this method.
            grid.RowDoubleClick += __action.doShowDetail;
            grid.RowMouseEnter += __action.doMouseEnter;
            // __button1 runs doLiftSub, the only handler here that the grid cannot reach.
            __button1.Click += __action.doLiftSub;
            __button2.Click += __action.doShowDetail;
        }
    }
}
