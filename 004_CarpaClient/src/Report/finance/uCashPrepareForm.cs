/*
 * Connects a finance report page with two grids to uCashPrepareAction. Panels, labels, the upper
 * and lower grids and the bottom buttons are fetched into fields. The action then receives the
 * Loading, Loaded and Closing events, a hotkey bound to DoF5, the upper grid's row rendering, and
 * the query, view-bill, lock, cash-run and help clicks.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel;
using Galbenia.Windows.Controls;

namespace CarpaClient.Report.finance
{
    public class uCashPrepareForm : Form
    {
        /// <summary>
        /// limit and limittype are hidden fields with no handlers attached here.
        /// </summary>
        internal HiddenField limit;
        internal HiddenField limittype;
        /// <summary>
        /// The layout containers FormPanle, YPanel, SecongRight, GridBlock, BottomLeft and the two
        /// bottom-right panels are fetched, but they get no handlers here.
        /// </summary>
        internal VBlock FormPanle;
        internal Galbenia.Windows.Controls.Label PageTitle;
        internal HPanel YPanel;
        internal Galbenia.Windows.Controls.Label LbPer;
        internal HPanel SecongRight;
        /// <summary>
        /// Only GridUp gets a handler: DoBillGridRowRendering receives
        /// DataGridRowRenderingEventArgs for its rows, while GridDown is left unwired.
        /// </summary>
        internal GraspControls.GraspGrid GridUp;
        internal HBlock GridBlock;
        internal GraspControls.GraspGrid GridDown;
        internal HPanel BottomLeft;
        internal GraspControls.GraspButton bQuery;
        internal GraspControls.GraspButton bViewBill;
        internal GraspControls.GraspButton bLock;
        internal GraspControls.GraspButton bCashRun;
        internal HPanel BottomRightLeft;
        internal GraspControls.GraspButton Help;
        internal GraspControls.GraspXWPrintButton Print;
        internal ReportAction PrintReport;
        internal GraspControls.GraspCancelButton Close;
        internal HPanel BottomRightRight;
        protected override void InitializeAction()
        {
            this.limit = GetControl<HiddenField>("limit");
            this.limittype = GetControl<HiddenField>("limittype");
            // The hotkey stays a local because its one use is the DoF5 binding below.
            Galbenia.Windows.Controls.Hotkey __hotkey1 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            this.FormPanle = GetControl<VBlock>("FormPanle");
            this.PageTitle = GetControl<Galbenia.Windows.Controls.Label>("PageTitle");
            this.YPanel = GetControl<HPanel>("YPanel");
            this.LbPer = GetControl<Galbenia.Windows.Controls.Label>("LbPer");
            this.SecongRight = GetControl<HPanel>("SecongRight");
            this.GridUp = GetControl<GraspControls.GraspGrid>("GridUp");
            this.GridBlock = GetControl<HBlock>("GridBlock");
            this.GridDown = GetControl<GraspControls.GraspGrid>("GridDown");
            this.BottomLeft = GetControl<HPanel>("BottomLeft");
            this.bQuery = GetControl<GraspControls.GraspButton>("bQuery");
            this.bViewBill = GetControl<GraspControls.GraspButton>("bViewBill");
            this.bLock = GetControl<GraspControls.GraspButton>("bLock");
            this.bCashRun = GetControl<GraspControls.GraspButton>("bCashRun");
            this.BottomRightLeft = GetControl<HPanel>("BottomRightLeft");
            this.Help = GetControl<GraspControls.GraspButton>("Help");
            // Print, PrintReport and Close are fetched but get no handlers in this method.
            this.Print = GetControl<GraspControls.GraspXWPrintButton>("Print");
            this.PrintReport = GetControl<ReportAction>("PrintReport");
            this.Close = GetControl<GraspControls.GraspCancelButton>("Close");
            this.BottomRightRight = GetControl<HPanel>("BottomRightRight");
            uCashPrepareAction action = (uCashPrepareAction)Action;
            // All three lifecycle events go to separate handlers; Closing passes CancelEventArgs,
            // so DoFormClosing can set Cancel.
            this.Loading += new EventHandler(action.DoLoading);
            this.Loaded += new EventHandler(action.DoLoaded);
            this.Closing += new EventHandler<CancelEventArgs>(action.DoFormClosing);
            // The hotkey runs DoF5 while bQuery runs DoQuery, so the key press and the Query
            // button are wired to different handlers.
            __hotkey1.Execute += new EventHandler(action.DoF5);
            this.GridUp.RowRendering += new EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.DoBillGridRowRendering);
            this.bQuery.Click += new EventHandler(action.DoQuery);
            this.bViewBill.Click += new EventHandler(action.DoViewBill);
            this.bLock.Click += new EventHandler(action.DoLock);
            this.bCashRun.Click += new EventHandler(action.DoCashRun);
            this.Help.Click += new EventHandler(action.DoHelp);
        }
    }
}
