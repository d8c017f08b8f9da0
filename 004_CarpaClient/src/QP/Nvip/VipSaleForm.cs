/*
 * Fetches two labels, an RFGrid and the print controls, then routes row double-clicks and two
 * buttons to the VipSaleAction.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.QP.Nvip
{
    public class VipSaleForm : Form
    {
        internal Label startdate;
        internal Label enddate;
        internal RFGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;

        protected override void InitializeAction()
        {
            startdate = GetControl<Label>("startdate");
            enddate = GetControl<Label>("enddate");
            grid = GetControl<RFGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            printPannel = GetControl<HSpacer>("printPannel");
            Button btnInput = GetControl<Button>("__button1");
            Button btnShowBill = GetControl<Button>("__button2");
            VipSaleAction action = (VipSaleAction)Action;
            // Double-clicking a row and clicking the show-bill button both run doShowBill, so the
            // two paths share one handler.
            grid.RowDoubleClick += action.doShowBill;
            btnInput.Click += action.doInput;
            btnShowBill.Click += action.doShowBill;
        }
    }
}
