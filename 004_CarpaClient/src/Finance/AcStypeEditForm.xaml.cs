/*
 * Resolves the controls of an edit form into fields and routes its events to an AcStypeEditAction.
 * These are the form load, the Confirm button, three hotkeys and two events on Fullname.
 */
using System;
using System.Windows;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaClientScheme;
using GraspControls;

namespace CarpaClient.Finance
{
	public class AcStypeEditForm : Form
	{
		#region Control Reference Declaration
		internal GraspTextEdit Fullname;
		internal GraspTextEdit UserCode;
		internal CheckBox IncreaseNumber;
		internal GraspMemoEdit Comment;
		internal GraspButton ByYourself;
		internal GraspButton Confirm;
		internal CancelButton Cancel;
		#endregion
		
		protected override void InitializeAction()
		{
			AcStypeEditAction action = (AcStypeEditAction) Action;
			Fullname = GetControl<GraspTextEdit>( "Fullname" );
			UserCode = GetControl<GraspTextEdit>( "UserCode" );
			IncreaseNumber = GetControl<CheckBox>( "IncreaseNumber" );
			Comment = GetControl<GraspMemoEdit>( "Comment" );
			ByYourself = GetControl<GraspButton>( "ByYourself" );
			Confirm = GetControl<GraspButton>( "Confirm" );
			Cancel = GetControl<CancelButton>( "Cancel" );
			Hotkey hotkey1 = GetControl<Hotkey>( "__hotkey1" );
			Hotkey hotkey2 = GetControl<Hotkey>( "__hotkey2" );
			Hotkey hotkey3 = GetControl<Hotkey>( "__hotkey3" );
			
			this.Loaded += action.DoFormLoaded;
			// DoFullnameChange is attached to both Change and LostFocus, so it runs on edits and
			// runs again when the field loses focus, which means it can be called twice for the
			// same text.
			Fullname.Change += action.DoFullnameChange;
			Fullname.LostFocus += action.DoFullnameChange;
			Confirm.Click += action.DoConfirmClick;
			// The first hotkey reuses DoConfirmClick, so pressing it behaves like clicking
			// Confirm.
			hotkey1.Execute += action.DoConfirmClick;
			hotkey2.Execute += action.DoAltC;
			hotkey3.Execute += action.DoAltD;
		}
	}
}
