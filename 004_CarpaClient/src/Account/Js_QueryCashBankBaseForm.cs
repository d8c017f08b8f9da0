/*
 * Binds a grid, a print button, four buttons and two hidden fields, and routes clicks and row
 * double-clicks to Js_QueryCashBankBaseAction. The hidden fields ShowZero and FormatHInput carry
 * no events here and are exposed for the action to read or write.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.Account
{
	public class Js_QueryCashBankBaseForm : Form
	{
		internal HiddenField ShowZero;
		internal HiddenField FormatHInput;
		internal XWGrid grid;
		internal XWPrintButton btnPrint;
		internal Button btnConfig;
		internal Button btnShowZero;
		protected override void InitializeAction()
		{
			this.ShowZero = (base.GetControl<HiddenField>("ShowZero"));
			this.FormatHInput = (base.GetControl<HiddenField>("FormatHInput"));
			this.grid = (base.GetControl<XWGrid>("grid"));
			this.btnPrint = (base.GetControl<XWPrintButton>("btnPrint"));
			this.btnConfig = (base.GetControl<Button>("btnConfig"));
			this.btnShowZero = (base.GetControl<Button>("btnShowZero"));
			Button button = base.GetControl<Button>("__button1");
			Button button2 = base.GetControl<Button>("__button2");
			Js_QueryCashBankBaseAction action = (Js_QueryCashBankBaseAction)base.Action;
			this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
			this.btnConfig.Click += new System.EventHandler(action.doInput);
			this.btnShowZero.Click += new System.EventHandler(action.doShowZero);
			button.Click += new System.EventHandler(action.doFormat);
			// The second unnamed button shares doShowBill with the grid's row double-click, so
			// both paths run the same handler.
			button2.Click += new System.EventHandler(action.doShowBill);
		}
	}
}
