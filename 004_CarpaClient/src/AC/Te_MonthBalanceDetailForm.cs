/*
 * Binds the named controls of a month balance detail view (six labels and one grid) to fields when
 * InitializeAction runs. It subscribes no event handlers, so nothing in this class reacts to user
 * input.
 */
namespace CarpaClient.AC
{
	public class Te_MonthBalanceDetailForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.Label sfullname;
		internal Galbenia.Windows.Controls.Label fyear_fperiod;
		internal Galbenia.Windows.Controls.Label moneyfullname;
		internal Galbenia.Windows.Controls.Label bankaccountname;
		internal Galbenia.Windows.Controls.Label bankaccountnumber;
		internal Galbenia.Windows.Controls.Label atypefullname;
		internal Galbenia.Windows.Controls.XWGrid grid;

		/// <summary>
		/// DebuggerNonUserCode marks the body as non-user code, so a debugger with Just My Code
		/// enabled steps over it.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			// Each lookup passes the control's name as a string, and that string must match the
			// layout exactly, so renaming a control in the layout means renaming it here too.
			this.sfullname = this.GetControl<Galbenia.Windows.Controls.Label>("sfullname");
			this.fyear_fperiod = this.GetControl<Galbenia.Windows.Controls.Label>("fyear_fperiod");
			this.moneyfullname = this.GetControl<Galbenia.Windows.Controls.Label>("moneyfullname");
			this.bankaccountname = this.GetControl<Galbenia.Windows.Controls.Label>("bankaccountname");
			this.bankaccountnumber = this.GetControl<Galbenia.Windows.Controls.Label>("bankaccountnumber");
			this.atypefullname = this.GetControl<Galbenia.Windows.Controls.Label>("atypefullname");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			
			Te_MonthBalanceDetailAction __action__ = (Te_MonthBalanceDetailAction)this.Action;
		}
	}
}
