using System;
using System.Windows;
using System.Diagnostics;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base {
	public class Ac_InventoryTypeDetailsListForm : Form {
		internal XWGrid grid;
		internal XWPrintButton btnPrint;
		internal ReportAction Ac_InventoryTypeDetailsList;
		internal Button btnFilter;
		internal Button btnOk;
	
		[DebuggerNonUserCode()]
		protected override void InitializeAction() {
 			grid = GetControl<XWGrid>("grid");
			XWSelectorColumn __卍grid卍xWSelectorColumn1 = GetControl<XWSelectorColumn>("__卍grid卍xWSelectorColumn1");
			XWSelectorColumn __卍grid卍xWSelectorColumn2 = GetControl<XWSelectorColumn>("__卍grid卍xWSelectorColumn2");
			XWSelectorColumn __卍grid卍xWSelectorColumn3 = GetControl<XWSelectorColumn>("__卍grid卍xWSelectorColumn3");
			btnPrint = GetControl<XWPrintButton>("btnPrint");
			Ac_InventoryTypeDetailsList = GetControl<ReportAction>("Ac_InventoryTypeDetailsList");
			btnFilter = GetControl<Button>("btnFilter");
			btnOk = GetControl<Button>("btnOk");
			Ac_InventoryTypeDetailsListAction action = (Ac_InventoryTypeDetailsListAction)Action;
			Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doClosing);
			__卍grid卍xWSelectorColumn1.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doAtypeChange);
			__卍grid卍xWSelectorColumn2.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doAtypeChange);
			__卍grid卍xWSelectorColumn3.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doAtypeChange);
			btnFilter.Click += new System.EventHandler(action.doFilter);
			btnOk.Click += new System.EventHandler(action.doOk);

		}
	}
}
