/*
 * Resolves the controls of an edit form by name into fields and connects them to an
 * MtypeEditAction. DoFormLoaded runs on load, DoConfirmClick runs on the Confirm button and the
 * first hotkey, and DoAltC and DoAltD run on the other two hotkeys.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient;
using GraspControls;

namespace CarpaClient.Base
{
	public class MtypeEditForm : Form
	{
		#region Control Reference Declaration
		internal GraspTextEdit Fullname;
		internal GraspTextEdit UserCode;
		internal Galbenia.Windows.Controls.CheckBox IncreaseNumber;
		internal GraspMemoEdit Comment;
		internal GraspButton ByYourself;
		internal GraspButton Confirm;
		internal CancelButton Cancel;
		#endregion
		
		protected override void InitializeAction()
		{
			MtypeEditAction action = (MtypeEditAction) Action;
			Fullname = GetControl<GraspTextEdit>( "Fullname" );
			UserCode = GetControl<GraspTextEdit>( "UserCode" );
			IncreaseNumber = GetControl<Galbenia.Windows.Controls.CheckBox>( "IncreaseNumber" );
			Comment = GetControl<GraspMemoEdit>( "Comment" );
			// ByYourself and Cancel get no handler here and are only resolved into fields.
			ByYourself = GetControl<GraspButton>( "ByYourself" );
			Confirm = GetControl<GraspButton>( "Confirm" );
			Cancel = GetControl<CancelButton>( "Cancel" );
			Hotkey hotkey1 = GetControl<Hotkey>( "__hotkey1" );
			Hotkey hotkey2 = GetControl<Hotkey>( "__hotkey2" );
			Hotkey hotkey3 = GetControl<Hotkey>( "__hotkey3" );
			
			this.Loaded += action.DoFormLoaded;
			Confirm.Click += action.DoConfirmClick;
			// The Confirm click and the first hotkey share DoConfirmClick, so both paths run the
			// same confirm logic.
			hotkey1.Execute += action.DoConfirmClick;
			hotkey2.Execute += action.DoAltC;
			hotkey3.Execute += action.DoAltD;
		}
	}
}
