using Galbenia.Windows.Controls;

namespace CarpaClient.PersonalHomePage
{
	/// <summary>
	/// 我的邮件 (PersonalHomePage/MyEmail.gaml): the mail list; a double-click opens the mail.
	/// </summary>
	public class MyEmailForm : Form
	{
		internal XWGrid oaMail;

		protected override void InitializeAction()
		{
			this.oaMail = this.GetControl<XWGrid>("oaMail");
			var action = (MyEmailAction)this.Action;
			this.oaMail.RowDoubleClick += action.DoMailRowDoubleClick;
		}
	}
}
