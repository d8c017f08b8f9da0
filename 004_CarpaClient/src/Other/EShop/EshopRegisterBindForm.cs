/*
 * Links a form with a company name field, a password field and one button to an
 * EshopRegisterBindAction. Pressing Enter in the password field calls EnterPress, and clicking the
 * button calls login.
 */
using SelneFen.Other.EShop;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other.EShop
{
	public class EshopRegisterBindForm : Form
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		override protected void InitializeAction()
		{
			this.CompanyName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("CompanyName");
			this.PassWord = this.GetControl<Galbenia.Windows.Controls.PasswordEdit>("PassWord");
			GraspControls.GraspButton __graspButton1 = this.GetControl<GraspControls.GraspButton>("__graspButton1");
			// The cast throws if Action holds another type, so neither handler gets attached.
			EshopRegisterBindAction action = (EshopRegisterBindAction)this.Action;
			this.PassWord.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.EnterPress);
			__graspButton1.Click += new System.EventHandler(action.login);
		}

		/// <summary>
		/// CompanyName has no handler of its own; the action reaches it through this field.
		/// </summary>
		internal Galbenia.Windows.Controls.TextEdit CompanyName;
		internal Galbenia.Windows.Controls.PasswordEdit PassWord;
	}
}
