/*
 * Binds a small dialog with a hidden inputType, a print count, a password editor and an OK button,
 * and sends the OK click to the action's doOk; nothing reacts to the fields while they are edited.
 */
namespace CarpaClient.Service
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	
	public class SetPrintControlForm : global::Galbenia.Windows.Controls.Form
	{
		
		internal global::Galbenia.Windows.Controls.HiddenField inputType;
		
		internal global::Galbenia.Windows.Controls.NumberEdit printCount;
		
		internal global::Galbenia.Windows.Controls.PasswordEdit printPassword;
		
		internal global::Galbenia.Windows.Controls.Button btnOk;
		
		#region InitializeComponent
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction() 
		{
			this.inputType = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("inputType");
			this.printCount = this.GetControl<global::Galbenia.Windows.Controls.NumberEdit>("printCount");
			this.printPassword = this.GetControl<global::Galbenia.Windows.Controls.PasswordEdit>("printPassword");
			this.btnOk = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnOk");
			// A form given any action other than SetPrintControlAction throws InvalidCastException
			// here, and btnOk is never wired.
			SetPrintControlAction action = ((SetPrintControlAction)(this.Action));
			((global::Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnOk)).Click += new System.EventHandler(action.doOk);
		}
		
		#endregion
	}
}
