/*
 * Looks up the item balance details form's labels and grid, then makes the __button1 control start
 * a query through ItemBalanceDetailsAction.doQuery; no other event is wired.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Account {
    public class ItemBalanceDetailsForm : Form {
        internal TextLabel stype;
        internal Label startdate;
        internal Label enddate;
        internal XWGrid grid;

        protected override void InitializeAction() {
            stype = GetControl<TextLabel>("stype");
            startdate = GetControl<Label>("startdate");
            enddate = GetControl<Label>("enddate");
            grid = GetControl<XWGrid>("grid");
            Button queryButton = GetControl<Button>("__button1");
            ItemBalanceDetailsAction action = (ItemBalanceDetailsAction)Action;
            queryButton.Click += action.doQuery;
        }
    }
}
