using System;
using System.Windows;
using System.Diagnostics;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base {
	public class CarriageUnitListForm : Form {
		internal HiddenField isMod;
		internal HiddenField showPrint;
		internal Label repName;
		internal XWGrid grid;
		internal ReportAction printGrid;
		internal HSpacer printPannel;
		internal Button btnAdd;
		internal Button btnModify;
		internal Button btnDel;
	
		[DebuggerNonUserCode()]
		protected override void InitializeAction() {
 			isMod = GetControl<HiddenField>("isMod");
			showPrint = GetControl<HiddenField>("showPrint");
			repName = GetControl<Label>("repName");
			grid = GetControl<XWGrid>("grid");
			printGrid = GetControl<ReportAction>("printGrid");
			printPannel = GetControl<HSpacer>("printPannel");
			btnAdd = GetControl<Button>("btnAdd");
			btnModify = GetControl<Button>("btnModify");
			btnDel = GetControl<Button>("btnDel");
			CarriageUnitListAction action = (CarriageUnitListAction)Action;
			grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			grid.RowDoubleClick += new System.EventHandler(action.doRowDoubleClick);
			btnAdd.Click += new System.EventHandler(action.doAdd);
			btnModify.Click += new System.EventHandler(action.doMod);
			btnDel.Click += new System.EventHandler(action.doDel);

		}
	}
}
