/*
 * Resolves the controls of an input form into fields and routes seven events to an MxmInputAction.
 * Three are the form's Loading, Closing and Closed events, two are Change and EnterPress on
 * HolQty, and the last two are GotFocus on the grid and the OK button click.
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
	public class MxmInputForm : Form
	{
		#region Control Reference Declaration
		internal Label PageTitle;
		internal HiddenField limit;
		internal HiddenField limittype;
		internal HiddenField VchType;
		internal HiddenField IsPrintPost;
		internal TextLabel PFullName;
		internal TextLabel Relation;
		internal TextLabel BasicUnit;
		internal NumberEdit HolQty;
		internal TextLabel HolUnit;
		internal HPanel GridPanle;
		internal GraspGrid Grid;
		internal Label PgQty;
		internal Label Qty;
		internal GraspButton BtnOK;
		#endregion
		
		protected override void InitializeAction()
		{
			MxmInputAction action = (MxmInputAction) Action;
			PageTitle = GetControl<Label>( "PageTitle" );
			// limit, limittype, VchType and IsPrintPost are resolved as HiddenField controls and
			// get no handlers here. They are reachable as internal fields only.
			limit = GetControl<HiddenField>( "limit" );
			limittype = GetControl<HiddenField>( "limittype" );
			VchType = GetControl<HiddenField>( "VchType" );
			IsPrintPost = GetControl<HiddenField>( "IsPrintPost" );
			PFullName = GetControl<TextLabel>( "PFullName" );
			Relation = GetControl<TextLabel>( "Relation" );
			BasicUnit = GetControl<TextLabel>( "BasicUnit" );
			HolQty = GetControl<NumberEdit>( "HolQty" );
			HolUnit = GetControl<TextLabel>( "HolUnit" );
			GridPanle = GetControl<HPanel>( "GridPanle" );
			Grid = GetControl<GraspGrid>( "Grid" );
			PgQty = GetControl<Label>( "PgQty" );
			Qty = GetControl<Label>( "Qty" );
			BtnOK = GetControl<GraspButton>( "BtnOK" );
			
			this.Loading += action.DoFormLoading;
			this.Closing += action.DoFormClosing;
			this.Closed += action.DoFormClosed;
			// HolQty has two handlers: DoHolQtyChange for edits to its value and
			// DoHolQtyEnterpress for the Enter key. This keeps value changes and Enter handling in
			// separate methods on the action.
			HolQty.Change += action.DoHolQtyChange;
			HolQty.EnterPress += action.DoHolQtyEnterpress;
			// The grid gets a single handler on GotFocus; its other events are not wired in this
			// method.
			Grid.GotFocus += action.DoGridGetFocus;
			BtnOK.Click += action.DoOK;
		}
	}
}
