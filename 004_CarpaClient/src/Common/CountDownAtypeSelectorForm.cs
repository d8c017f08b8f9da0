/*
 * Wires a selector form with a filter box, a tree and a multi-select grid to a
 * CountDownAtypeSelectorAction. Enter in the filter and the first button both run QueryClick. A
 * tree selection change reloads through doTreeViewChange, and the grid's Enter, double-click, data
 * bind and check-column changes each reach their own handler. The second button submits through
 * SubOk.
 */
using System.Windows; 
using System.Windows.Browser;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System;

namespace CarpaClient.Common {
public class CountDownAtypeSelectorForm: Form
{
#region Code Region: CodeDOMControls
	#region Form Body
	internal TextEdit filter;
	internal TreeView tree;
	internal XWGrid grid;
	#endregion
	protected override void InitializeAction()
	{
		this.filter = base.GetControl<TextEdit>("filter");
		Button cButton1 = base.GetControl<Button>("__button1");
		this.tree = base.GetControl<TreeView>("tree");
		this.grid = base.GetControl<XWGrid>("grid");
		// The check column is found by a key that embeds the grid's name; its Change event lets
		// SelectChange respond as rows are ticked.
		MultiSelectColumn cMultiSelectColumn1 = base.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
		Button cButton2 = base.GetControl<Button>("__button2");
		CountDownAtypeSelectorAction action = (CountDownAtypeSelectorAction)Action; 
		filter.EnterPress += new EventHandler<EnterPressEventArgs>(action.QueryClick);
		cButton1.Click += new EventHandler(action.QueryClick);
		tree.SelectionChanged += new EventHandler(action.doTreeViewChange);
		grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(action.EnterPress);
		grid.AfterDataBind += new EventHandler(action.AfterDataBind);
		grid.RowDoubleClick += new EventHandler(action.DoubleClick);
		cMultiSelectColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.SelectChange);
		cButton2.Click += new EventHandler(action.SubOk);
	}
	#endregion
}
}
