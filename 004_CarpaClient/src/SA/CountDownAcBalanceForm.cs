/*
 * Fetches a text label, a grid and a ReportAction control into fields, then routes the query
 * button's click to DoQuery.
 */
using Galbenia.Windows.Controls;
using CarpaClient;

namespace CarpaClient.SA
{
    public class CountDownAcBalanceForm : Form
    {
        internal TextLabel Stype;
        internal XWGrid grid;
        internal ReportAction CountDownAcBalance;

        protected override void InitializeAction()
        {
            Stype = GetControl<TextLabel>("Stype");
            grid = GetControl<XWGrid>("grid");
            CountDownAcBalance = GetControl<ReportAction>("CountDownAcBalance");
            // Only the query button gets a handler; the grid and the report are exposed as
            // internal fields.
            Button btnQuery = GetControl<Button>("__button1");
            CountDownAcBalanceAction action = (CountDownAcBalanceAction)Action;
            btnQuery.Click += action.DoQuery;
        }
    }
}
