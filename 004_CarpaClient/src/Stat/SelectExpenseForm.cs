/*
 * Binds an expense-picking form to SelectExpenseAction. InitializeAction looks up each control by
 * its layout name, keeps the filter editors and the grid in internal fields for code in the same
 * assembly, and sends query, row, checkbox and confirm events to the action. The filter editors
 * get no handlers here, and the buttons and checkbox column are kept only in locals.
 */
using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.Stat
{
	public class SelectExpenseForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.HPanel stypePanel;
		internal Galbenia.Windows.Controls.Label stype;
		internal Galbenia.Windows.Controls.DateEdit startdate;
		internal Galbenia.Windows.Controls.DateEdit enddate;
		internal Galbenia.Windows.Controls.TextEdit txtBillCode;
		internal Galbenia.Windows.Controls.XWSelectorEdit atypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit btypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit dtypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit etypeFullName;
		internal Galbenia.Windows.Controls.XWGrid grid;

		/// <summary>
		/// DebuggerNonUserCode makes the debugger step over this wiring, so a breakpoint belongs in
		/// the SelectExpenseAction handlers instead. If this method ran twice, each += would attach
		/// its handler a second time.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
			stype = base.GetControl<Galbenia.Windows.Controls.Label>("stype");
			startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			txtBillCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("txtBillCode");
			atypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("atypeFullName");
			btypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeFullName");
			dtypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dtypeFullName");
			etypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etypeFullName");
			// A control held only in a local, like this button, gets no field, so nothing else in
			// the form can refer to it after this method returns. Its lookup key must match the
			// layout name exactly.
			Button button = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			MultiSelectColumn multiSelectColumn = base.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
			Button button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			Button button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
			// The cast throws InvalidCastException if Action is any other type, and it runs before
			// any handler is attached.
			SelectExpenseAction formAction = (SelectExpenseAction)Action;
			button.Click += formAction.doQuery;
			// Double-clicking a row and clicking __button2 both run doShowBill, so one handler is
			// reached from two different senders.
			grid.RowDoubleClick += formAction.doShowBill;
			multiSelectColumn.Change += formAction.doCheckBox;
			button2.Click += formAction.doShowBill;
			button3.Click += formAction.doConfirm;
		}
	}
}
