/*
 * Binds a stat form's BranchGroup panel, date range, sPtype, sBtype, sKtype and Employee
 * selectors, and grid by name. It then casts Action to UQueryRetailDateSaleForLineAction and
 * attaches doStat to the unnamed button's click. Neither the filter controls nor the grid get any
 * handlers.
 */
using System;
namespace CarpaClient.SaleSystem {
    public class UQueryRetailDateSaleForLineForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.HPanel BranchGroup;
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        internal Galbenia.Windows.Controls.XWGrid grid;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            BranchGroup = GetControl<Galbenia.Windows.Controls.HPanel>("BranchGroup");
            startdate = GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            enddate = GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            sPtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            sBtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            sKtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            Employee = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // This is an explicit cast, so an Action of another type throws InvalidCastException
            // and doStat is never attached.
            UQueryRetailDateSaleForLineAction action = (UQueryRetailDateSaleForLineAction)Action;
            button1.Click += action.doStat;
        }

        public UQueryRetailDateSaleForLineForm() {
        }
    }
}
