/*
 * Routes a stock-line form's controls to StockLineAction: each control is looked up by name into a
 * field, then grid row hover, double-click and rendering, plus the view, edit and delete buttons,
 * are subscribed to that action's handlers.
 */
#pragma warning disable 108, 114
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Widgets = Galbenia.Windows.Controls;
#nullable disable
namespace CarpaClient.Base;

public class StockLineForm : Form
{
	internal HiddenField enableEdit;

	internal HiddenField parid;

	internal XWGrid grid;

	internal Button btnView;

	internal Button btnEdit;

	internal Button btnDelete;

	[DebuggerNonUserCode]
	protected override void InitializeAction()
	{
		enableEdit = GetControl<HiddenField>("enableEdit");
		parid = GetControl<HiddenField>("parid");
		grid = GetControl<XWGrid>("grid");
		btnView = GetControl<Button>("btnView");
		btnEdit = GetControl<Button>("btnEdit");
		btnDelete = GetControl<Button>("btnDelete");
		// The cast throws InvalidCastException if base.Action is not a StockLineAction, and then
		// no handler below is attached, though every field above is already filled.
		StockLineAction stockLineAction = (StockLineAction)base.Action;
		grid.RowMouseEnter += stockLineAction.doRowMouseEnter;
		grid.RowDoubleClick += stockLineAction.doRowDbClick;
		grid.RowRendering += stockLineAction.doRending;
		btnView.Click += stockLineAction.doView;
		btnEdit.Click += stockLineAction.doEdit;
		btnDelete.Click += stockLineAction.doDelete;
	}
}
