/*
 * Finds the three password edits and the save button by name, and sends the save click to
 * ModflyOperatorPasswordAction.save. The edits themselves have no handlers here.
 */
namespace CarpaClient
{
	public class ModflyOperatorPasswordForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.PasswordEdit password1;
		internal Galbenia.Windows.Controls.PasswordEdit password2;
		internal Galbenia.Windows.Controls.PasswordEdit password3;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			password1 = GetControl<Galbenia.Windows.Controls.PasswordEdit>("password1");
			password2 = GetControl<Galbenia.Windows.Controls.PasswordEdit>("password2");
			password3 = GetControl<Galbenia.Windows.Controls.PasswordEdit>("password3");
			// The save button is held in a local, not a field, so the form keeps no reference to
			// it once this method returns.
			Galbenia.Windows.Controls.Button saveButton = GetControl<Galbenia.Windows.Controls.Button>("__button1");

			ModflyOperatorPasswordAction action = (ModflyOperatorPasswordAction)Action;
			saveButton.Click += action.save;
		}

		public ModflyOperatorPasswordForm()
		{
		}
	}
}
