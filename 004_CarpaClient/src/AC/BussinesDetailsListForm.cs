/*
 * Binds a business-details list form to its controls and routes their events to a
 * BussinesDetailsListAction. Double-clicking a grid row and clicking the first unnamed button both
 * run doShowBill. Row hover goes to RowMouseEnter, and the second button goes to doSort.
 */
using Galbenia.Windows.Controls;


namespace CarpaClient.AC
{
    public class BussinesDetailsListForm : Form
    {
        internal TextLabel fperiod;
        internal TextLabel date;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction BussinesDetailsList;
        internal HSpacer printPannel;

        protected override void InitializeAction()
        {
            fperiod = GetControl<TextLabel>("fperiod");
            date = GetControl<TextLabel>("date");
            grid = GetControl<XWGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            BussinesDetailsList = GetControl<ReportAction>("BussinesDetailsList");
            printPannel = GetControl<HSpacer>("printPannel");
            // The cast throws InvalidCastException if the form's Action is any other type, and
            // then no handler below gets attached.
            BussinesDetailsListAction action = (BussinesDetailsListAction)Action;
			grid.RowDoubleClick += action.doShowBill;
			grid.RowMouseEnter += action.RowMouseEnter;
			GetControl<Button>("__button1").Click += action.doShowBill;
			GetControl<Button>("__button2").Click += action.doSort;
        }
    }
}
