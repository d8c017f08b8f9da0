/*
 * Wires a statistics form with a result grid, drill-down buttons and prev/next layer buttons to a
 * UQryBPEKSaleOrderPAction. InitializeAction fetches each control by name, casts Action, and
 * attaches six click handlers. The unnamed stat button goes to doStat, and btnDetail, btnLine,
 * btnMonth, btnMx and btnQtyMx go to their matching doShow methods. BranchGroup is an HPanel
 * rather than a selector, and it gets no handler.
 */
using System;

namespace CarpaClient.SaleSystem {
    public class UQryBPEKSaleOrderPForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.HPanel BranchGroup;
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        internal Galbenia.Windows.Controls.XWGrid grid;
        /// <summary>
        /// btnPre and btnNext are fetched but get no click handler here. They are XWPrevLayerButton
        /// and XWNextLayerButton types, and nothing in this method configures their behaviour.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        internal Galbenia.Windows.Controls.Button btnDetail;
        internal Galbenia.Windows.Controls.Button btnLine;
        internal Galbenia.Windows.Controls.Button btnMonth;
        internal Galbenia.Windows.Controls.Button btnMx;
        internal Galbenia.Windows.Controls.Button btnQtyMx;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this wiring.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            BranchGroup = GetControl<Galbenia.Windows.Controls.HPanel>("BranchGroup");
            startdate = GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            enddate = GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            sKtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            Employee = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            sBtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnPre = GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            btnNext = GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            btnDetail = GetControl<Galbenia.Windows.Controls.Button>("btnDetail");
            btnLine = GetControl<Galbenia.Windows.Controls.Button>("btnLine");
            btnMonth = GetControl<Galbenia.Windows.Controls.Button>("btnMonth");
            btnMx = GetControl<Galbenia.Windows.Controls.Button>("btnMx");
            btnQtyMx = GetControl<Galbenia.Windows.Controls.Button>("btnQtyMx");
            // This is an explicit cast, so an Action of another type throws InvalidCastException
            // before any of the six subscriptions is made.
            UQryBPEKSaleOrderPAction action = (UQryBPEKSaleOrderPAction)Action;
            // All six handlers belong to one action instance, so any state that action keeps
            // between clicks is shared by all of them.
            button1.Click += action.doStat;
            btnDetail.Click += action.doShowDetail;
            btnLine.Click += action.doShowLine;
            btnMonth.Click += action.doShowMonth;
            btnMx.Click += action.doShowMx;
            btnQtyMx.Click += action.doShowQtyMx;
        }

        public UQryBPEKSaleOrderPForm() {
        }
    }
}
