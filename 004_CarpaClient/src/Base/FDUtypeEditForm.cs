/*
 * Connects an edit form's text, memo, check box and button fields to named controls and sends its
 * events to FDUtypeEditAction. Loading, edits to FullName, confirmation and a second hotkey each
 * reach an action method. The full-name handler and the confirm handler are each reached from two
 * sources.
 */
using SelneFen.Base;
namespace CarpaClient.Base {
	using System;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	
	
	public class FDUtypeEditForm : Form {
		
		internal GraspControls.GraspTextEdit FullName;
		
		internal GraspControls.GraspTextEdit UserCode;
		
		internal GraspControls.GraspTextEdit Name;
		
		internal GraspControls.GraspTextEdit PinyinCode;
		
		internal CheckBox IncreaseNumber;
		
		internal GraspControls.GraspMemoEdit FDComment;
		
		internal GraspControls.GraspButton Confirm;
		
		internal CancelButton Cancel;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.FullName = this.GetControl<GraspControls.GraspTextEdit>("FullName");
			this.UserCode = this.GetControl<GraspControls.GraspTextEdit>("UserCode");
			this.Name = this.GetControl<GraspControls.GraspTextEdit>("Name");
			this.PinyinCode = this.GetControl<GraspControls.GraspTextEdit>("PinyinCode");
			this.IncreaseNumber = this.GetControl<CheckBox>("IncreaseNumber");
			this.FDComment = this.GetControl<GraspControls.GraspMemoEdit>("FDComment");
			this.Confirm = this.GetControl<GraspControls.GraspButton>("Confirm");
			this.Cancel = this.GetControl<CancelButton>("Cancel");
			// The two hotkeys are held only in locals, so once this method ends they are
			// referenced only through the Execute handlers attached below.
			Hotkey _FDUtypeEdit_Hotkey1 = this.GetControl<Hotkey>("__hotkey1");
			Hotkey _FDUtypeEdit_Hotkey2 = this.GetControl<Hotkey>("__hotkey2");
			FDUtypeEditAction action = ((FDUtypeEditAction)(this.Action));
			this.Loaded += new System.EventHandler(action.DoFormLoaded);
			this.FullName.Change += new System.EventHandler(action.DoFullNameChange);
			// DoFullNameChange runs on each change and again when focus leaves FullName, so one
			// edit followed by leaving the field calls it at least twice.
			this.FullName.LostFocus += new System.EventHandler(action.DoFullNameChange);
			this.Confirm.Click += new System.EventHandler(action.DoConfirmClick);
			// The first hotkey shares DoConfirmClick with the Confirm button, which gives a
			// keyboard path to the same confirmation.
			_FDUtypeEdit_Hotkey1.Execute += new System.EventHandler(action.DoConfirmClick);
			_FDUtypeEdit_Hotkey2.Execute += new System.EventHandler(action.DoAltC);
		}
	}
}
