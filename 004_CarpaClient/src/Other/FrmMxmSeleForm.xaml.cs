/*
 * Resolves a title label, a number box and an OK button into fields. Only the OK button is wired,
 * sending its clicks to frmMxmSeleAction.DoOK, which can read the entered value through Qty.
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
using Label = Galbenia.Windows.Controls.Label;

namespace CarpaClient.Other
{
	public class frmMxmSeleForm : Form
	{
		#region Control Reference Declaration
		internal Label PageTitle;
		internal NumberEdit Qty;
		internal GraspButton BtnOK;
		#endregion
		
		protected override void InitializeAction()
		{
			frmMxmSeleAction action = (frmMxmSeleAction) Action;
			PageTitle = GetControl<Label>( "PageTitle" );
			Qty = GetControl<NumberEdit>( "Qty" );
			BtnOK = GetControl<GraspButton>( "BtnOK" );
			
			BtnOK.Click += action.DoOK;
		}
	}
}
