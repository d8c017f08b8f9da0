/*
 * Fetches a title label, a tree and a grid by name and connects them to a DataImportAction.
 * Changing the tree selection calls doRefreshGrid, and hovering over or double-clicking a grid row
 * goes to the row handlers.
 */
namespace CarpaClient.ImportOCX
{
	using System;
	using System.Windows;
	using Galbenia.Windows.Controls;
	
	public class DataImportForm : Form
	{
		internal Label lblTitle;
		internal TreeView tree1;
		internal XWGrid grid;

		protected override void InitializeAction()
		{
			this.lblTitle = this.GetControl<Label>("lblTitle");
			this.tree1 = this.GetControl<TreeView>("tree1");
			this.grid = this.GetControl<XWGrid>("grid");

            DataImportAction action = (DataImportAction)this.Action;
			this.tree1.SelectionChanged += action.doRefreshGrid;
			this.grid.RowMouseEnter += action.OnRowMouseEnter;
			this.grid.RowDoubleClick += action.OnRowDoubleClick;
		}
	}
}
