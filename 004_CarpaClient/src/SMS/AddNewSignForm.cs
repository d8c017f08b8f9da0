/*
 * Resolves a text box and a confirm button into fields and sends the button's clicks to
 * AddNewSignAction.DoConfirmClick, which can read the typed text through Sign.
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
using CarpaClientScheme;
using CarpaClient;
using System.Json;
using GraspControls;

namespace CarpaClient.SMS
{
	public class AddNewSignForm : Form
	{
		#region Control Reference Declaration
		internal GraspTextEdit Sign;
		internal GraspButton ConfirmBtn;
		#endregion
		
		protected override void InitializeAction()
		{
			// This is an explicit cast, so it throws InvalidCastException if the form's Action is
			// of another type.
			AddNewSignAction action = (AddNewSignAction) Action;
			Sign = GetControl<GraspTextEdit>( "Sign" );
			ConfirmBtn = GetControl<GraspButton>( "ConfirmBtn" );
			
			ConfirmBtn.Click += action.DoConfirmClick;
		}
	}
}
