/*
 * Binds an edit form with four text fields, a drop-down, a checkbox and three buttons to a
 * CashRunXMEditAction. The form's Loaded event, edits in Fullname and UserCode, the Confirm button
 * and three hotkeys go to the action's handlers. Name, NamePY, CIS, IncreaseNumber, ByYourself and
 * Cancel are fetched and stored with no event wired here, so the action reaches them only through
 * these fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Finance
{
	public class CashRunXMEditForm : Form
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		override protected void InitializeAction()
		{
			this.Fullname = this.GetControl<GraspControls.GraspTextEdit>("Fullname");
			this.UserCode = this.GetControl<GraspControls.GraspTextEdit>("UserCode");
			this.Name = this.GetControl<GraspControls.GraspTextEdit>("Name");
			this.NamePY = this.GetControl<GraspControls.GraspTextEdit>("NamePY");
			this.CIS = this.GetControl<GraspControls.GraspDropDownEdit>("CIS");
			this.IncreaseNumber = this.GetControl<Galbenia.Windows.Controls.CheckBox>("IncreaseNumber");
			this.ByYourself = this.GetControl<GraspControls.GraspButton>("ByYourself");
			this.Confirm = this.GetControl<GraspControls.GraspButton>("Confirm");
			this.Cancel = this.GetControl<Galbenia.Windows.Controls.CancelButton>("Cancel");
			Galbenia.Windows.Controls.Hotkey __hotkey1 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
			Galbenia.Windows.Controls.Hotkey __hotkey2 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
			Galbenia.Windows.Controls.Hotkey __hotkey3 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey3");
			CashRunXMEditAction action = (CashRunXMEditAction)this.Action;
			this.Loaded += new System.EventHandler(action.DoFormLoaded);
			this.Fullname.Change += new System.EventHandler(action.DoFullnameChange);
			// DoFullnameChange runs on each change and again when Fullname loses focus, so a
			// single edit can reach it twice.
			this.Fullname.LostFocus += new System.EventHandler(action.DoFullnameChange);
			this.UserCode.Change += new System.EventHandler(action.DoUserCodeChange);
			this.Confirm.Click += new System.EventHandler(action.DoConfirmClick);
			// The first hotkey duplicates the Confirm button by calling DoConfirmClick; the other
			// two call DoAltC and DoAltD.
			__hotkey1.Execute += new System.EventHandler(action.DoConfirmClick);
			__hotkey2.Execute += new System.EventHandler(action.DoAltC);
			__hotkey3.Execute += new System.EventHandler(action.DoAltD);
		}

		/// <summary>
		/// These internal fields stay null until InitializeAction assigns them.
		/// </summary>
		internal GraspControls.GraspTextEdit Fullname;
		internal GraspControls.GraspTextEdit UserCode;
		internal GraspControls.GraspTextEdit Name;
		internal GraspControls.GraspTextEdit NamePY;
		internal GraspControls.GraspDropDownEdit CIS;
		internal Galbenia.Windows.Controls.CheckBox IncreaseNumber;
		internal GraspControls.GraspButton ByYourself;
		internal GraspControls.GraspButton Confirm;
		internal Galbenia.Windows.Controls.CancelButton Cancel;
	}
}
