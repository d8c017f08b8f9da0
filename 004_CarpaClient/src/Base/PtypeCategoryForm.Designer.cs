using System;
using System.Windows;
using System.Diagnostics;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Base {
	public class PtypeCategoryForm : Form {
		internal TreeGrid grid;
		internal XWPrintButton btnPrint;
		internal Button View;
		internal Button Add;
		internal Button Modi;
		internal Button Delete;
		internal Button ShowCurrent;
		internal Button ShowAll;
		internal Button Import;
	
		[DebuggerNonUserCode()]
		protected override void InitializeAction() {
 			grid = GetControl<TreeGrid>("grid");
			btnPrint = GetControl<XWPrintButton>("btnPrint");
			View = GetControl<Button>("View");
			Add = GetControl<Button>("Add");
			Modi = GetControl<Button>("Modi");
			Delete = GetControl<Button>("Delete");
			ShowCurrent = GetControl<Button>("ShowCurrent");
			ShowAll = GetControl<Button>("ShowAll");
			Import = GetControl<Button>("Import");
			PtypeCategoryAction action = (PtypeCategoryAction)Action;
			grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doEnterPress);
			grid.NonNextLayerDoubleClick += new System.EventHandler(action.doRowDbClick);
			grid.BeforeDataBind += new System.EventHandler(action.doBindHistoryData);
			grid.RowDoubleClick += new System.EventHandler(action.doRowDoubleClick);
			grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			grid.SelectionChanged += new System.EventHandler(action.doGridRowSelectChanged);
			View.Click += new System.EventHandler(action.doView);
			Add.Click += new System.EventHandler(action.doAdd);
			Modi.Click += new System.EventHandler(action.doModi);
			Delete.Click += new System.EventHandler(action.doDelete);
			ShowCurrent.Click += new System.EventHandler(action.doOpenCur);
			ShowAll.Click += new System.EventHandler(action.doOpenAll);
			Import.Click += new System.EventHandler(action.doImport);

		}
	}
}
