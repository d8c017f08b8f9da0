/*
 * Wires a UFOTemple manager form to UFOTempleManagerAction. InitializeAction fetches a title
 * label, a tree, a grid and nine buttons by name into internal fields, then casts Action once.
 * Tree selection, grid selection, grid double-clicks and button clicks are routed to the action.
 * Tree and grid selection changes have separate handlers, and two of the buttons share one.
 */
using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.UFO
{
	public class UFOTempleManagerForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.Label lblTitle;
		internal Galbenia.Windows.Controls.TreeView tree;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.Button btnAdd;
		internal Galbenia.Windows.Controls.Button btnCopy;
		internal Galbenia.Windows.Controls.Button btnEdit;
		internal Galbenia.Windows.Controls.Button btnDelete;
		internal Galbenia.Windows.Controls.Button btnShare;
		internal Galbenia.Windows.Controls.Button btnQxShare;
		internal Galbenia.Windows.Controls.Button btnSj;
		internal Galbenia.Windows.Controls.Button btnImport;
		internal Galbenia.Windows.Controls.Button btnExport;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			lblTitle = base.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
			tree = base.GetControl<Galbenia.Windows.Controls.TreeView>("tree");
			grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			btnAdd = base.GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
			btnCopy = base.GetControl<Galbenia.Windows.Controls.Button>("btnCopy");
			btnEdit = base.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
			btnDelete = base.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
			btnShare = base.GetControl<Galbenia.Windows.Controls.Button>("btnShare");
			btnQxShare = base.GetControl<Galbenia.Windows.Controls.Button>("btnQxShare");
			btnSj = base.GetControl<Galbenia.Windows.Controls.Button>("btnSj");
			btnImport = base.GetControl<Galbenia.Windows.Controls.Button>("btnImport");
			btnExport = base.GetControl<Galbenia.Windows.Controls.Button>("btnExport");
			// An Action of any other type throws InvalidCastException here, before any
			// subscription.
			UFOTempleManagerAction formAction = (UFOTempleManagerAction)Action;
			tree.SelectionChanged += formAction.doTreeViewChange;
			// A row double-click calls doRowClick, while a change of the grid's selection goes
			// separately to doGridChange on the next line.
			grid.RowDoubleClick += formAction.doRowClick;
			grid.SelectionChanged += formAction.doGridChange;
			btnAdd.Click += formAction.doAdd;
			btnCopy.Click += formAction.doCopy;
			btnEdit.Click += formAction.doModifyTemple;
			btnDelete.Click += formAction.doDeleteTemple;
			// btnShare and btnQxShare both call doShare. One method serves both buttons, so any
			// difference between them must come from what doShare receives.
			btnShare.Click += formAction.doShare;
			btnQxShare.Click += formAction.doShare;
			// btnSj's click goes to doOpen, not to a method named after the button.
			btnSj.Click += formAction.doOpen;
			btnImport.Click += formAction.doImport;
			btnExport.Click += formAction.doExport;
		}
	}
}
