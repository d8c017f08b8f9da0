/*
 * Fetches the grid and the print controls, then sends row hover to doRowMouseEnter and the
 * isshowzero button's click to doshowzero.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Sale
{
    public class EmployerSaletypeAnalysisDisplay_LineForm : Form
    {
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        internal Button isshowzero;

        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
            // btnPrint and printPannel are fetched but get no handler here.
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            printPannel = GetControl<HSpacer>("printPannel");
            isshowzero = GetControl<Button>("isshowzero");
            // The explicit cast throws InvalidCastException if Action is of another type.
            EmployerSaletypeAnalysisDisplay_LineAction action = (EmployerSaletypeAnalysisDisplay_LineAction)Action;
            grid.RowMouseEnter += action.doRowMouseEnter;
            isshowzero.Click += action.doshowzero;
        }
    }
}
