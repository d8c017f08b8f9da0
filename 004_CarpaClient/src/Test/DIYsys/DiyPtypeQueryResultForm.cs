/*
 * Wires a DiyPtype query result form to DiyPtypeQueryResultAction. Two hidden fields, the grid and
 * a view button are looked up by name. The grid's mouse-enter, double-click and rendering events
 * and the button's Click then go to the action.
 */
using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.Test.DIYsys
{
	public class DiyPtypeQueryResultForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.HiddenField enableEdit;
		internal Galbenia.Windows.Controls.HiddenField parid;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.Button btnView;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			enableEdit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("enableEdit");
			parid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("parid");
			grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			btnView = base.GetControl<Galbenia.Windows.Controls.Button>("btnView");
			// Throws InvalidCastException if Action is not a DiyPtypeQueryResultAction. The hidden
			// fields get no handler.
			DiyPtypeQueryResultAction formAction = (DiyPtypeQueryResultAction)Action;
			grid.RowMouseEnter += formAction.doRowMouseEnter;
			grid.RowDoubleClick += formAction.doRowDbClick;
			grid.RowRendering += formAction.doRending;
			btnView.Click += formAction.doView;
		}
	}
}
