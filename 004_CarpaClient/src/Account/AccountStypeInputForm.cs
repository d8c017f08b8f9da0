/*
 * Binds the scheme and level input layout's controls to fields by looking them up by name, then
 * sends two events to the form's AccountStypeInputAction. Only LevealCheck changes and btnOk
 * clicks reach the action from here. The scheme grid, the scheme buttons and the other editors
 * raise nothing the action hears from this form, and are only exposed as internal fields.
 */
namespace CarpaClient.Account
{
	public class AccountStypeInputForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.Label QueryTitle;
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		internal Galbenia.Windows.Controls.Button delectScheme;
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		internal Galbenia.Windows.Controls.HPanel stype;
		internal Galbenia.Windows.Controls.XWSelectorEdit StypeName;
		internal Galbenia.Windows.Controls.SpinEdit Leveal;
		internal Galbenia.Windows.Controls.CheckBox LevealCheck;
		internal Galbenia.Windows.Controls.Button defaultScheme;
		internal Galbenia.Windows.Controls.Button btnOk;

		/// <summary>
		/// DebuggerNonUserCode makes the debugger step over this method, so breakpoints for this
		/// form's behavior belong in the action's handlers.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			QueryTitle = GetControl<Galbenia.Windows.Controls.Label>("QueryTitle");
			schemePanel = GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			SchemeGrid = GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			saveAsScheme = GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			delectScheme = GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			showScheme = GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			stype = GetControl<Galbenia.Windows.Controls.HPanel>("stype");
			StypeName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StypeName");
			Leveal = GetControl<Galbenia.Windows.Controls.SpinEdit>("Leveal");
			LevealCheck = GetControl<Galbenia.Windows.Controls.CheckBox>("LevealCheck");
			defaultScheme = GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			btnOk = GetControl<Galbenia.Windows.Controls.Button>("btnOk");

			// If Action is any other type, this cast throws InvalidCastException and both
			// subscriptions below are skipped.
			AccountStypeInputAction action = (AccountStypeInputAction)Action;
			LevealCheck.Change += action.CheckAll;
			btnOk.Click += action.doConfirm;
		}

		public AccountStypeInputForm()
		{
		}
	}
}
