using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vip {
/// <summary>
	/// 读取所有定义的控件变量
	/// </summary>
    public class SetVipPassWordForm : Form {
		/// <summary>
		/// 控件 oldpassword 实例
		/// </summary>
		internal HiddenField oldpassword;
		/// <summary>
		/// 控件 savepassword 实例
		/// </summary>
		internal HiddenField savepassword;
		/// <summary>
		/// 控件 newPasswordadd 实例
		/// </summary>
		internal PasswordEdit newPasswordadd;
		/// <summary>
		/// 控件 againnewPasswordadd 实例
		/// </summary>
		internal PasswordEdit againnewPasswordadd;
		/// <summary>
		/// 控件 teCardNo 实例
		/// </summary>
		internal TextEdit teCardNo;
		/// <summary>
		/// 控件 teCardholder 实例
		/// </summary>
		internal TextEdit teCardholder;
		/// <summary>
		/// 控件 oldPasswordtext 实例
		/// </summary>
		internal PasswordEdit oldPasswordtext;
		/// <summary>
		/// 控件 newPassword 实例
		/// </summary>
		internal PasswordEdit newPassword;
		/// <summary>
		/// 控件 againnewPassword 实例
		/// </summary>
		internal PasswordEdit againnewPassword;

		/// <summary>
		/// 自动生成自 SetVipPassWordForm.gaml 文件内所有定义的Action 方法定义,
		/// 由于使用是成员变量定义的 Action，此方法将会被反射执行这些定义的默认 Action 赋予对应的控件事件。
		/// 如果在此修改将会无效。
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
            // oldpassword and savepassword are hidden fields and carry values the user does not
            // type.
            this.oldpassword = base.GetControl<HiddenField>("oldpassword");
            this.savepassword = base.GetControl<HiddenField>("savepassword");
            // The "add" pair and the plain pair of new-password boxes belong to different buttons:
            // __button1 runs doAdd and __button2 runs doSave.
            this.newPasswordadd = base.GetControl<PasswordEdit>("newPasswordadd");
            this.againnewPasswordadd = base.GetControl<PasswordEdit>("againnewPasswordadd");
            Button __button1 = base.GetControl<Button>("__button1");
            this.teCardNo = base.GetControl<TextEdit>("teCardNo");
            this.teCardholder = base.GetControl<TextEdit>("teCardholder");
            this.oldPasswordtext = base.GetControl<PasswordEdit>("oldPasswordtext");
            this.newPassword = base.GetControl<PasswordEdit>("newPassword");
            this.againnewPassword = base.GetControl<PasswordEdit>("againnewPassword");
            Button __button2 = base.GetControl<Button>("__button2");

			// Action must be a SetVipPassWordAction or the cast throws.
			SetVipPassWordAction SetVipPassWordAction = (SetVipPassWordAction)Action;
			
			// 控件：添加(__button1) 点击事件。
			__button1.Click += SetVipPassWordAction.doAdd; 
			// 控件：保存(__button2) 点击事件。
   			__button2.Click += SetVipPassWordAction.doSave; 
		}
	}
}
