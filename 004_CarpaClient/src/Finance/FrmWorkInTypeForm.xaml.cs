/*
 * Resolves a small form's two panels, its info label, a radio list, a label and a Confirm button
 * into fields, then sends Confirm clicks to FrmWorkInTypeAction.DoConfirmClick.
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
using GraspControls;
using Label = Galbenia.Windows.Controls.Label;

namespace CarpaClient.Finance
{
	public class FrmWorkInTypeForm : Form
	{
		#region Control Reference Declaration
		internal HPanel pnlInfo;
		internal TextLabel lblInfo;
		internal HPanel pnlWorkInType;
		internal RadioButtonList rgWorkInType;
		internal Label lb1;
		internal GraspButton Confirm;
		#endregion
		
		protected override void InitializeAction()
		{
			FrmWorkInTypeAction action = (FrmWorkInTypeAction) Action;
			pnlInfo = GetControl<HPanel>( "pnlInfo" );
			lblInfo = GetControl<TextLabel>( "lblInfo" );
			pnlWorkInType = GetControl<HPanel>( "pnlWorkInType" );
			// rgWorkInType gets no handler here, and Confirm is the only event wired, so within
			// this method a selection alone triggers nothing.
			rgWorkInType = GetControl<RadioButtonList>( "rgWorkInType" );
			lb1 = GetControl<Label>( "lb1" );
			Confirm = GetControl<GraspButton>( "Confirm" );
			
			Confirm.Click += action.DoConfirmClick;
		}
	}
}
