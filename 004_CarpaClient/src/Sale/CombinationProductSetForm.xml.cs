/*
 * Binds a list form's grid, print button and print spacer, plus eight buttons known only by
 * "__buttonN" names. It routes the grid's row events and the button clicks to
 * CombinationProductSetAction. Five of the buttons go to batch handlers for stop, start, audit,
 * reverse audit and delete.
 */
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaClient.Service;

namespace CarpaClient.Sale
{
    public class CombinationProductSetForm : Form
    {
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;

        public CombinationProductSetForm()
        {
        }

        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            printPannel = GetControl<HSpacer>("printPannel");
            // A button's behaviour is fixed by the "__buttonN" name it is looked up under. The
            // local names here follow the handler each is wired to below, so for example
            // "__button8" always runs DoBatchDelete.
            Button filterButton = GetControl<Button>("__button1");
            Button addButton = GetControl<Button>("__button2");
            Button editButton = GetControl<Button>("__button3");
            Button stopButton = GetControl<Button>("__button4");
            Button startButton = GetControl<Button>("__button5");
            Button auditButton = GetControl<Button>("__button6");
            Button reverseAuditButton = GetControl<Button>("__button7");
            Button deleteButton = GetControl<Button>("__button8");

            CombinationProductSetAction mAction = (CombinationProductSetAction)Action;

            // Double-clicking a row calls ShowBill, and mouse entry on a row calls
            // doRowMouseEnter.
            this.grid.RowDoubleClick += mAction.ShowBill;
            this.grid.RowMouseEnter += mAction.doRowMouseEnter;

            filterButton.Click += mAction.DoFilter;
            addButton.Click += mAction.DoAdd;
            editButton.Click += mAction.DoEdit;
            stopButton.Click += mAction.DoBatchStop;
            startButton.Click += mAction.DoBatchStart;
            auditButton.Click += mAction.DoBatchAudit;
            reverseAuditButton.Click += mAction.DoBatchReverseAudit;            
            deleteButton.Click += mAction.DoBatchDelete;
        }
    }
}
