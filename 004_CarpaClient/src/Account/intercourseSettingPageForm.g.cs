namespace CarpaClient.Account
{
	public class intercourseSettingPageForm : Galbenia.Windows.Controls.Form
	{
		
		internal Galbenia.Windows.Controls.XWGrid grid;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			intercourseSettingPageAction action = ((intercourseSettingPageAction)(this.Action));
		}
	}
}
