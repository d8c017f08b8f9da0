/*
 * Links a list form to AssetStorageLocationListAction. A title, grid, report action, spacer and
 * the add, edit and delete buttons are fetched into fields. Grid hover, grid double-click and the
 * three buttons are then routed to action methods.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using System.Windows;
using CarpaClient.Base;
using CarpaClient.Controls;

namespace CarpaClient.Base
{
	public class AssetStorageLocationListForm : Form
	{
		internal Label lblTitle;
		internal XWGrid grid;
		internal ReportAction AssetStorageLocation;
		internal HSpacer printPannel;
		internal Button btnAddNew;
		internal Button btnEdit;
		internal Button btnDelete;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			//指定部件
			lblTitle = GetControl<Label>("lblTitle");
			grid = GetControl<XWGrid>("grid");
			AssetStorageLocation = GetControl<ReportAction>("AssetStorageLocation");
			printPannel = GetControl<HSpacer>("printPannel");
			btnAddNew = GetControl<Button>("btnAddNew");
			btnEdit = GetControl<Button>("btnEdit");
			btnDelete = GetControl<Button>("btnDelete");

			//定义行为（设置事件处理函数）
			AssetStorageLocationListAction action=(AssetStorageLocationListAction)this.Action;
			this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			// Row double-click runs doDoubleClick, a separate method from btnEdit's doEdit, so the
			// two entry points are handled independently.
			this.grid.RowDoubleClick += new EventHandler(action.doDoubleClick);
			this.btnAddNew.Click += new EventHandler(action.doAdd);
			this.btnEdit.Click += new EventHandler(action.doEdit);
			this.btnDelete.Click += new EventHandler(action.doDelete);
		}
	}
}
