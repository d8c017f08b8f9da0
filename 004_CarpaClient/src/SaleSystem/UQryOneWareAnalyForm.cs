/*
 * Fetches the form's BranchGroup panel, sPtype selector, year spin box and grid by name. It then
 * casts Action to UQryOneWareAnalyAction and sends the unnamed button's click to doStat.
 */
using System;

namespace CarpaClient.SaleSystem {
    public class UQryOneWareAnalyForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.HPanel BranchGroup;
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        internal Galbenia.Windows.Controls.SpinEdit year;
        internal Galbenia.Windows.Controls.XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            BranchGroup = GetControl<Galbenia.Windows.Controls.HPanel>("BranchGroup");
            sPtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            // year is a SpinEdit, a numeric stepper, rather than the start and end DateEdit pair
            // that most other forms here use.
            year = GetControl<Galbenia.Windows.Controls.SpinEdit>("year");
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            UQryOneWareAnalyAction action = (UQryOneWareAnalyAction)Action;
            button1.Click += action.doStat;
        }

        public UQryOneWareAnalyForm() {
        }
    }
}
