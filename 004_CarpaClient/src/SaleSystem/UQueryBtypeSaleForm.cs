/*
 * Binds a statistics form's date range, sBtype selector, BranchGroup panel, grid and buttons, then
 * routes clicks to a UQueryBtypeSaleAction. The unnamed stat button goes to doStat, btnMx to
 * doShowMx and btnLine to doShowLine. The layer buttons btnPre and btnNext are fetched but get no
 * handler here.
 */
using System;

namespace CarpaClient.SaleSystem {
    public class UQueryBtypeSaleForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.HPanel BranchGroup;
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        internal Galbenia.Windows.Controls.Button btnMx;
        internal Galbenia.Windows.Controls.Button btnLine;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            BranchGroup = GetControl<Galbenia.Windows.Controls.HPanel>("BranchGroup");
            startdate = GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            enddate = GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            sBtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnPre = GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            btnNext = GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            btnMx = GetControl<Galbenia.Windows.Controls.Button>("btnMx");
            btnLine = GetControl<Galbenia.Windows.Controls.Button>("btnLine");
            // This is an explicit cast: an Action of another type throws InvalidCastException
            // here, before any click handler is attached.
            UQueryBtypeSaleAction action = (UQueryBtypeSaleAction)Action;
            button1.Click += action.doStat;
            // doShowMx and doShowLine run on the same action instance as doStat, so any state it
            // keeps between clicks is shared across the three.
            btnMx.Click += action.doShowMx;
            btnLine.Click += action.doShowLine;
        }

        public UQueryBtypeSaleForm() {
        }
    }
}
