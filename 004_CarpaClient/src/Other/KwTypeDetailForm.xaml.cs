/*
 * Resolves the form's title label, its grid and three buttons into fields, then routes grid and
 * button events to a KwTypeDetailAction.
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
using System.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Net.NetworkInformation;
using System.Linq.Expressions;
using GraspControls;
using Label = Galbenia.Windows.Controls.Label;

namespace CarpaClient.Other
{
	public class KwTypeDetailForm : Form
	{
		#region Control Reference Declaration
		internal Label PageTitle;
		internal XWGrid KWTypeGrid;
		internal GraspButton BtnAuxiliaryQty;
		internal GraspButton BtnOK;
		/// <summary>
		/// BtnCancel is resolved but gets no handler here, unlike BtnOK and BtnAuxiliaryQty.
		/// </summary>
		internal GraspCancelButton BtnCancel;
		#endregion
		
		protected override void InitializeAction()
		{
			KwTypeDetailAction action = (KwTypeDetailAction) Action;
			PageTitle = GetControl<Label>( "PageTitle" );
			KWTypeGrid = GetControl<XWGrid>( "KWTypeGrid" );
			BtnAuxiliaryQty = GetControl<GraspButton>( "BtnAuxiliaryQty" );
			BtnOK = GetControl<GraspButton>( "BtnOK" );
			BtnCancel = GetControl<GraspCancelButton>( "BtnCancel" );
			
			// The grid's SelectionBeforeChanged and BeforeDataBind events each have their own
			// handler on the action, so selection and binding logic stay in separate methods.
			KWTypeGrid.SelectionBeforeChanged += action.DoKWTypeSelectionBeforeChanged;
			KWTypeGrid.BeforeDataBind += action.DoBeforDataBind;
			BtnAuxiliaryQty.Click += action.DoAuxiliaryQty;
			BtnOK.Click += action.DoOK;
		}
	}
}
