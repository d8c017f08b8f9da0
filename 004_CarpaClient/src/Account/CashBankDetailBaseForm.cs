/*
 * Wires a detail grid and its buttons to CashBankDetailBaseAction. Rows are styled while
 * rendering, hovered and double-clicked through the action, and the toolbar buttons run ordering,
 * show the bill or show the red bill. The form only fetches controls by name and attaches
 * handlers, and all behaviour lives in the action.
 */
using System;

namespace CarpaClient.Account
{
	/// <summary>
	/// 资金往来明细账表表单
	/// </summary>
	public class CashBankDetailBaseForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.HSpacer printPannel;
		internal Galbenia.Windows.Controls.Button btnRed;

		protected override void InitializeAction()
        {
            grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            btnRed = this.GetControl<Galbenia.Windows.Controls.Button>("btnRed");

            grid.RowRendering += new EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(((CashBankDetailBaseAction)Action).doRowRendering);
            // Double-clicking a row and clicking __button2 run the same doShowBill, so both paths
            // open the bill the same way.
            grid.RowDoubleClick += new EventHandler(((CashBankDetailBaseAction)Action).doShowBill);
            grid.RowMouseEnter += new EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(((CashBankDetailBaseAction)Action).RowMouseEnter);
            // The unnamed buttons are looked up inline by their generated names and are not kept
            // in fields.
            this.GetControl<Galbenia.Windows.Controls.Button>("__button1").Click += new System.EventHandler(((CashBankDetailBaseAction)Action).doOrder);
            this.GetControl<Galbenia.Windows.Controls.Button>("__button2").Click += new System.EventHandler(((CashBankDetailBaseAction)Action).doShowBill);
            btnRed.Click += new EventHandler(((CashBankDetailBaseAction)Action).doShowRedBill);
        }
    }
}
