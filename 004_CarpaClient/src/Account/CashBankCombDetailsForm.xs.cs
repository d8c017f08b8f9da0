/*
 * Wires a details form to its CashBankCombDetailsAction, with InitializeAction doing all the work.
 * It first looks up each named control and stores it in a field or a local. It then sends the
 * grid's row rendering, double-click and mouse-enter events, and the clicks of three buttons, to
 * handlers on that action. Every lookup comes before any subscription because each += dereferences
 * a control that must already be assigned.
 */
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace CarpaClient.Account
{
	public class CashBankCombDetailsForm : Galbenia.Windows.Controls.Form
	{

		internal Galbenia.Windows.Controls.TextLabel txtStartDate;
		internal Galbenia.Windows.Controls.TextLabel txtEndDate;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.HSpacer printPannel;
		internal Galbenia.Windows.Controls.Button btnRed;

		protected override void InitializeAction()
		{
			this.txtStartDate = base.GetControl<Galbenia.Windows.Controls.TextLabel>("txtStartDate");
			this.txtEndDate = base.GetControl<Galbenia.Windows.Controls.TextLabel>("txtEndDate");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			// __button1 and __button2 stay as locals, so once this method returns they can be
			// reached only through the handlers attached to them below.
			Galbenia.Windows.Controls.Button button = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			this.btnRed = base.GetControl<Galbenia.Windows.Controls.Button>("btnRed");
			// The cast throws InvalidCastException unless Action is a CashBankCombDetailsAction,
			// and that happens before any handler is attached.
			CashBankCombDetailsAction strongAction = (CashBankCombDetailsAction)this.Action;
			this.grid.RowRendering += strongAction.doRowRendering;
			// doShowBill is attached both here and to __button2's Click, so a row double-click and
			// that button run the same handler.
			this.grid.RowDoubleClick += strongAction.doShowBill;
			this.grid.RowMouseEnter += strongAction.RowMouseEnter;
			button.Click += strongAction.doOrder;
			button2.Click += strongAction.doShowBill;
			this.btnRed.Click += strongAction.doShowRedBill;
		}
	}
}
