/*
 * Gathers the sales list form's filter controls into fields and routes three events to a
 * PosSaleListAction. InitializeAction looks up each control by name, including separate date and
 * time controls for the start and end of the range. It then casts Action and subscribes the
 * handlers. Edits to startTime and endTime go to doChangeStartTime and doChangeEndTime, and the
 * search button's click goes to doConfirm. Unlike most other forms here, the search button is kept
 * in a field, btnSearch, rather than a local. Every field is null until InitializeAction runs.
 */
using System;

namespace CarpaClient.Pos {
    public class PosSaleListForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.DateEdit startDate;
        internal Galbenia.Windows.Controls.TextEdit startTime;
        internal Galbenia.Windows.Controls.DateEdit endDate;
        internal Galbenia.Windows.Controls.TextEdit endTime;
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
        internal Galbenia.Windows.Controls.TextEdit billCode;
        internal Galbenia.Windows.Controls.DropDownEdit operateType;
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit sCtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit sWtype;
        internal Galbenia.Windows.Controls.DropDownEdit billState;
        internal Galbenia.Windows.Controls.XWSelectorEdit sEtypeCash;
        internal Galbenia.Windows.Controls.XWSelectorEdit sEtypeSale;
        internal Galbenia.Windows.Controls.Button btnSearch;
        internal Galbenia.Windows.Controls.XWGrid grid;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this wiring method.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            startDate = GetControl<Galbenia.Windows.Controls.DateEdit>("startDate");
            startTime = GetControl<Galbenia.Windows.Controls.TextEdit>("startTime");
            endDate = GetControl<Galbenia.Windows.Controls.DateEdit>("endDate");
            endTime = GetControl<Galbenia.Windows.Controls.TextEdit>("endTime");
            Branch = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            sKtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            billCode = GetControl<Galbenia.Windows.Controls.TextEdit>("billCode");
            operateType = GetControl<Galbenia.Windows.Controls.DropDownEdit>("operateType");
            sPtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            sCtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sCtype");
            sWtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sWtype");
            billState = GetControl<Galbenia.Windows.Controls.DropDownEdit>("billState");
            sEtypeCash = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sEtypeCash");
            sEtypeSale = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sEtypeSale");
            btnSearch = GetControl<Galbenia.Windows.Controls.Button>("btnSearch");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // This is an explicit cast, so an Action of any other type throws InvalidCastException
            // here, before any of the three subscriptions is made.
            PosSaleListAction action = (PosSaleListAction)Action;
            // startTime and endTime are TextEdit controls kept apart from the DateEdit date
            // fields. Each has its own Change handler, so the date and time parts of a bound are
            // edited independently.
            startTime.Change += action.doChangeStartTime;
            endTime.Change += action.doChangeEndTime;
            // No handler is attached here to the other filter controls, so in this method only
            // btnSearch is tied to doConfirm.
            btnSearch.Click += action.doConfirm;
        }

        public PosSaleListForm() {
        }
    }
}
