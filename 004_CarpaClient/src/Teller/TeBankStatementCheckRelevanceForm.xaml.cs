/*
 * Wires a bank-statement relevance form. InitializeAction first looks up each control by name into
 * a field. It then subscribes TeBankStatementCheckRelevanceAction handlers to the account selector
 * and to the query, check, auto-check condition, auto-check and cancel buttons. Each control must
 * be fetched before its event is subscribed, because the fields are null until assigned. The
 * action object holds every handler, so this class keeps no state beyond the control references.
 */
namespace CarpaClient.Teller
{
    using Galbenia.Windows.Controls;

    public class TeBankStatementCheckRelevanceForm : Form
    {
        internal XWSelectorEdit TeBankAccount;
        internal Label BankAtypeFullname;
        internal DateEdit RelevanceDate;
        internal DropDownEdit AccountCurrency;
        internal DropDownEdit IsContain;
        internal XWGrid gridjournal;
        internal XWGrid gridstatement;
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        internal Button CheckRelevance;
        internal Button AutoCheckRelevanceCondition;
        internal Button AutoCheckRelevance;
        internal Button CancelCheckRelevance;

        public TeBankStatementCheckRelevanceForm()
        {
        }

        protected override void InitializeAction()
        {
            this.TeBankAccount = this.GetControl<XWSelectorEdit>("TeBankAccount");
            this.BankAtypeFullname = this.GetControl<Label>("BankAtypeFullname");
            this.RelevanceDate = this.GetControl<DateEdit>("RelevanceDate");
            this.AccountCurrency = this.GetControl<DropDownEdit>("AccountCurrency");
            this.IsContain = this.GetControl<DropDownEdit>("IsContain");
            // The query button is held only in a local, because nothing here reads it after its
            // Click is wired to doQuery.
            Button queryButton = this.GetControl<Button>("__button1");
            this.gridjournal = this.GetControl<XWGrid>("gridjournal");
            this.gridstatement = this.GetControl<XWGrid>("gridstatement");
            // btnPrint, acReport and the two grids get no handlers here and are kept only as
            // internal fields.
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.acReport = this.GetControl<ReportAction>("acReport");
            this.CheckRelevance = this.GetControl<Button>("CheckRelevance");
            this.AutoCheckRelevanceCondition = this.GetControl<Button>("AutoCheckRelevanceCondition");
            this.AutoCheckRelevance = this.GetControl<Button>("AutoCheckRelevance");
            this.CancelCheckRelevance = this.GetControl<Button>("CancelCheckRelevance");

            // Each subscription adds to the event's handler list, so running this method a second
            // time would call every handler twice per event.
            TeBankStatementCheckRelevanceAction action = (TeBankStatementCheckRelevanceAction)this.Action;
            this.TeBankAccount.SelectorSelected += action.doBankAccountSelected;
            queryButton.Click += action.doQuery;
            this.CheckRelevance.Click += action.doCheckRelevance;
            this.AutoCheckRelevanceCondition.Click += action.doAutoCheckRelevanceCondition;
            this.AutoCheckRelevance.Click += action.doAutoCheckRelevance;
            this.CancelCheckRelevance.Click += action.doCancelCheckRelevance;
        }
    }
}
