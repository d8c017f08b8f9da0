/*
 * Binds the controls of a monthly department gain report form to fields and sends clicks on
 * btnStype to the action's doShowStypeSelect handler. The lookups run first because the
 * subscription reads this.btnStype. The action comes from the form's Action property, cast to
 * Js_DepartGainReportMonthAction.
 */
namespace CarpaClient.Account
{
	public class Js_DepartGainReportMonthForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.TextLabel sfullname;
		internal Galbenia.Windows.Controls.TextLabel dfullname;
		internal Galbenia.Windows.Controls.XWGrid grid;
		/// <summary>
		/// btnPrint, btnPrintAll and printPannel are bound to fields, but this method attaches no
		/// handler to them.
		/// </summary>
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrintAll;
		internal Galbenia.Windows.Controls.HSpacer printPannel;
		internal Galbenia.Windows.Controls.Button btnStype;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.sfullname = this.GetControl<Galbenia.Windows.Controls.TextLabel>("sfullname");
			this.dfullname = this.GetControl<Galbenia.Windows.Controls.TextLabel>("dfullname");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.btnPrintAll = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrintAll");
			this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			this.btnStype = this.GetControl<Galbenia.Windows.Controls.Button>("btnStype");
			
			// The explicit cast throws InvalidCastException if Action holds another type, which
			// stops initialisation before the click handler is attached.
			Js_DepartGainReportMonthAction __action__ = (Js_DepartGainReportMonthAction)this.Action;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)this.btnStype).Click += new System.EventHandler(__action__.doShowStypeSelect);
		}
	}
}
