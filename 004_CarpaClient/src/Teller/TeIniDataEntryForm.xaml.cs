/*
 * Sets up an opening-data entry form. InitializeAction binds the named hidden fields, selectors,
 * dropdowns, text edits and grid to fields, then routes their events to TeIniDataEntryAction.
 * Edits from the stype selector, the buid and cid dropdowns, grid changes, row selection and one
 * number column reach the action's change handlers. The toolbar buttons trigger the save, modify,
 * transit, total, check and import handlers. The hidden fields, actotal, fperiod, btnPrint and
 * acReport get no handlers here.
 */
namespace CarpaClient.Teller
{
    using Galbenia.Windows.Controls;

    public class TeIniDataEntryForm : Form
    {
        /// <summary>
        /// Hidden fields carry values with no visible editor, and none of them has an event wired
        /// in this class.
        /// </summary>
        internal HiddenField stypeisuse;
        internal HiddenField sfperiod;
        internal HiddenField oldStype;
        internal HiddenField oldBuid;
        internal HiddenField oldCid;
        internal XWSelectorEdit stype;
        internal TextEdit fperiod;
        internal DropDownEdit buid;
        internal DropDownEdit cid;
        internal TextEdit actotal;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        internal Button btnSave;
        internal Button btnModify;
        internal Button btnBankTransit;
        internal Button btnBussTransit;
        internal Button totalchange;
        internal Button btnCheck;
        internal Button btnImportBalance;
        internal Button btnImportBankData;

        public TeIniDataEntryForm()
        {
        }

        /// <summary>
        /// Every GetControl call comes before the subscriptions, since a field subscribed while
        /// still null would throw.
        /// </summary>
        protected override void InitializeAction()
        {
            this.stypeisuse = this.GetControl<HiddenField>("stypeisuse");
            this.sfperiod = this.GetControl<HiddenField>("sfperiod");
            this.oldStype = this.GetControl<HiddenField>("oldStype");
            this.oldBuid = this.GetControl<HiddenField>("oldBuid");
            this.oldCid = this.GetControl<HiddenField>("oldCid");
            this.stype = this.GetControl<XWSelectorEdit>("stype");
            this.fperiod = this.GetControl<TextEdit>("fperiod");
            this.buid = this.GetControl<DropDownEdit>("buid");
            this.cid = this.GetControl<DropDownEdit>("cid");
            this.actotal = this.GetControl<TextEdit>("actotal");
            this.grid = this.GetControl<XWGrid>("grid");
            // Only this one grid column is fetched. It is kept in a local and gets its own Change
            // and EnterPress handlers, separate from the grid-wide Change.
            XWNumberColumn numberColumn = this.GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn1");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.acReport = this.GetControl<ReportAction>("acReport");
            this.btnSave = this.GetControl<Button>("btnSave");
            this.btnModify = this.GetControl<Button>("btnModify");
            this.btnBankTransit = this.GetControl<Button>("btnBankTransit");
            this.btnBussTransit = this.GetControl<Button>("btnBussTransit");
            this.totalchange = this.GetControl<Button>("totalchange");
            this.btnCheck = this.GetControl<Button>("btnCheck");
            this.btnImportBalance = this.GetControl<Button>("btnImportBalance");
            this.btnImportBankData = this.GetControl<Button>("btnImportBankData");

            // The cast throws InvalidCastException if Action is not a TeIniDataEntryAction, and it
            // does so before any handler is attached.
            TeIniDataEntryAction action = (TeIniDataEntryAction)this.Action;
            this.stype.Change += action.doStypeChange;
            this.buid.Change += action.doChangeBuid;
            this.cid.Change += action.doChangeCid;
            this.grid.Change += action.doChangeGrid;
            // Row selection changes go to doRowChange, apart from value changes, which go to
            // doChangeGrid.
            this.grid.SelectionChanged += action.doRowChange;
            numberColumn.Change += action.doChangetini;
            numberColumn.EnterPress += action.doEnterPress;
            this.btnSave.Click += action.doSave;
            this.btnModify.Click += action.doModify;
            this.btnBankTransit.Click += action.doBankTransit;
            this.btnBussTransit.Click += action.doBankTransit;
            this.totalchange.Click += action.doTotal;
            this.btnCheck.Click += action.doCheck;
            this.btnImportBalance.Click += action.doImportBalance;
            this.btnImportBankData.Click += action.doImportBankData;
        }
    }
}
