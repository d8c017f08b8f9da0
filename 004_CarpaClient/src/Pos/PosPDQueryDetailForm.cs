/*
 * Binds the filter controls of a detail query and its result grid, then attaches doStat on
 * PosPDQueryDetailAction to the first unnamed button. The filters are a date range, six selectors
 * from Branch to sWtype, and the billState drop-down. No filter change raises anything here; that
 * button's Click is the only trigger wired.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Pos {
    public class PosPDQueryDetailForm : Form {
        internal DateEdit startdate;

        internal DateEdit enddate;

        internal XWSelectorEdit Branch;

        internal XWSelectorEdit sKtype;

        internal XWSelectorEdit sEtype;

        internal XWSelectorEdit sPtype;

        internal XWSelectorEdit sCtype;

        internal XWSelectorEdit sWtype;

        internal DropDownEdit billState;

        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.Branch = this.GetControl<XWSelectorEdit>("Branch");
            this.sKtype = this.GetControl<XWSelectorEdit>("sKtype");
            this.sEtype = this.GetControl<XWSelectorEdit>("sEtype");
            this.sPtype = this.GetControl<XWSelectorEdit>("sPtype");
            this.sCtype = this.GetControl<XWSelectorEdit>("sCtype");
            this.sWtype = this.GetControl<XWSelectorEdit>("sWtype");
            this.billState = this.GetControl<DropDownEdit>("billState");
            // Held in a local, because nothing refers to it once its Click is wired.
            Button btn_ok = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            PosPDQueryDetailAction Action = (PosPDQueryDetailAction)this.Action;
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(btn_ok)).Click += new System.EventHandler(Action.doStat);
        }
    }
}
