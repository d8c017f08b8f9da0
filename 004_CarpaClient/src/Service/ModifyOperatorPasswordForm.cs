/*
 * Binds the all-passwords checkbox, the user code and name labels and three password edits, then
 * connects the single button to the action's save handler.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
	/// <summary>
	/// 修改操作员密码
	/// </summary>
	public class ModifyOperatorPasswordForm : Form
	{
		internal CheckBox changeallpassword;
		internal Label usercode;
		internal Label fullname;
		internal PasswordEdit password1;
		internal PasswordEdit password2;
		internal PasswordEdit password3;

		protected override void InitializeAction()
		{
			this.changeallpassword = this.GetControl<CheckBox>("changeallpassword");
			this.usercode = this.GetControl<Label>("usercode");
			this.fullname = this.GetControl<Label>("fullname");
			this.password1 = this.GetControl<PasswordEdit>("password1");
			this.password2 = this.GetControl<PasswordEdit>("password2");
			this.password3 = this.GetControl<PasswordEdit>("password3");
			//添加事件
			var action = (ModifyOperatorPasswordAction)this.Action;
			// save is the only handler attached in this form; the checkbox and password edits get
			// no event subscriptions here.
			var __button1 = this.GetControl<Button>("__button1");
			__button1.Click += action.save;
		}
	}
}
