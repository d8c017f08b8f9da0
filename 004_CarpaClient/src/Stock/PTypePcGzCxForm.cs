using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.Stock
{
    public class PTypePcGzCxForm : Form
    {
        internal CarpaClient.Controls.RFGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        protected override void InitializeAction()
        {
            // grid is typed as CarpaClient.Controls.RFGrid, not XWGrid, and is hooked through
            // RowDoubleClick.
            grid = GetControl<CarpaClient.Controls.RFGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            printPannel = GetControl<HSpacer>("printPannel");
            Button _Button1;
            _Button1 = GetControl<Button>("__button1");
            Button _Button2;
            _Button2 = GetControl<Button>("__button2");
            Button _Button3;
            _Button3 = GetControl<Button>("__button3");
            PTypePcGzCxAction _PTypePcGzCxAction = (PTypePcGzCxAction)this.Action;
            // Double-clicking a row and clicking __button2 both run doShowBill.
            this.grid.RowDoubleClick += new EventHandler(_PTypePcGzCxAction.doShowBill);
            this.grid.AfterDataBind += new EventHandler(_PTypePcGzCxAction.doAfterDataBind);
            _Button1.Click += new EventHandler(_PTypePcGzCxAction.doInput);
            _Button2.Click += new EventHandler(_PTypePcGzCxAction.doShowBill);
            // __button3 sorts through doSort, and __button1 calls doInput.
            _Button3.Click += new EventHandler(_PTypePcGzCxAction.doSort);
        }
    }
}
