/*
 * Looks up the Branch and sKtype selectors, the grid and an unnamed stat button by name. It then
 * casts Action to UQryYMDSaleReportStatForDayAction and attaches doStat to the button's click.
 */
using System;
namespace CarpaClient.SaleSystem {
    public class UQryYMDSaleReportStatForDayForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
        internal Galbenia.Windows.Controls.XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            Branch = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            sKtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            // No date controls are fetched here, unlike most of the other stat forms. The button
            // is kept only as a local.
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            UQryYMDSaleReportStatForDayAction action = (UQryYMDSaleReportStatForDayAction)Action;
            button1.Click += action.doStat;
        }

        public UQryYMDSaleReportStatForDayForm() {
        }
    }
}
