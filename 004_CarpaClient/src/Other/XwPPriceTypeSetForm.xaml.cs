/*
 * Resolves a grid and the add, modify and delete buttons into fields, then sends their events to
 * an XwPPriceTypeSetAction.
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
using System.Json;
using CarpaClient;
using GraspControls;

namespace CarpaClient.Other
{
	public class XwPPriceTypeSetForm : Form
	{
		#region Control Reference Declaration
		internal XWGrid grid;
		internal GraspButton btnAdd;
		internal GraspButton btnModif;
		internal GraspButton btnDelete;
		#endregion
		
		protected override void InitializeAction()
		{
			XwPPriceTypeSetAction action = (XwPPriceTypeSetAction) Action;

			grid = GetControl<XWGrid>( "grid" );
			btnAdd = GetControl<GraspButton>( "btnAdd" );
			btnModif = GetControl<GraspButton>( "btnModif" );
			btnDelete = GetControl<GraspButton>( "btnDelete" );
			// The cancel button is kept only as a local, because it is needed just to attach
			// DoCancel.
			GraspCancelButton graspCancelButton1 = GetControl<GraspCancelButton>( "__graspCancelButton1" );
			
			// A double-clicked grid row and the btnModif button share DoModify, so both paths run
			// the same modify logic.
			grid.RowDoubleClick += action.DoModify;
			btnAdd.Click += action.DoAdd;
			btnModif.Click += action.DoModify;
			btnDelete.Click += action.DoDelete;
			graspCancelButton1.Click += action.DoCancel;
		}
	}
}
