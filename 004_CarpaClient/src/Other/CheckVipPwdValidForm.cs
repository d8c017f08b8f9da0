/*
 * Fetches a password box and a Confirm button and routes only the button's Click to DoConfirmClick
 * of CheckVipPwdValidAction; the password box gets no handler here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other {
	/// <summary>
	/// 专业订制Form窗体
	/// </summary>
	public class CheckVipPwdValidForm : Form {
		internal Galbenia.Windows.Controls.PasswordEdit Password;
		internal GraspControls.GraspButton Confirm;

		/// <summary>界面控件列初始化，不允许手动修改</summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.Password = base.GetControl<Galbenia.Windows.Controls.PasswordEdit>("Password");
			this.Confirm = base.GetControl<GraspControls.GraspButton>("Confirm");
			// If the form's Action is any other type, this cast fails with InvalidCastException.
			CheckVipPwdValidAction action = (CheckVipPwdValidAction)this.Action;
			this.Confirm.Click += action.DoConfirmClick;
		}
	}
}
