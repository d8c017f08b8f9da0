/*
 * Wires a statistics report form. InitializeAction fetches its hidden fields, labels, unit
 * drop-down, grid, print and report controls by name. It then subscribes
 * StatTypePTypeCategoryListBaseAction handlers to the form, the grid and three buttons. Loading is
 * hooked rather than Loaded, so doFormLoading runs during the form's Loading phase. Row hover,
 * double-click and each button reach a distinct handler on the same action instance.
 */
using System;
using System.Windows;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Stat {
	public class StatTypePTypeCategoryListBaseForm : Galbenia.Windows.Controls.Form {
		internal Galbenia.Windows.Controls.HiddenField billType;
		internal Galbenia.Windows.Controls.HiddenField DisplayZero;
		internal Galbenia.Windows.Controls.HiddenField Displaydopreferencemoney;
		internal Galbenia.Windows.Controls.Label lblReport;
		internal Galbenia.Windows.Controls.HPanel SaleH;
		internal Galbenia.Windows.Controls.Label lbldata;
		internal Galbenia.Windows.Controls.DropDownEdit unit;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.ReportAction tReport;
		internal Galbenia.Windows.Controls.HSpacer printPannel;
		internal Galbenia.Windows.Controls.Button btnMxZb;
		internal Galbenia.Windows.Controls.Button btnSpMx;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			billType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("billType");
			DisplayZero = base.GetControl<Galbenia.Windows.Controls.HiddenField>("DisplayZero");
			Displaydopreferencemoney = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Displaydopreferencemoney");
			lblReport = base.GetControl<Galbenia.Windows.Controls.Label>("lblReport");
			SaleH = base.GetControl<Galbenia.Windows.Controls.HPanel>("SaleH");
			lbldata = base.GetControl<Galbenia.Windows.Controls.Label>("lbldata");
			unit = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("unit");
			grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			tReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");
			printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			// This button stays a local because only its Click subscription to doGridPagerRefresh
			// is needed after the lookup.
			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			btnMxZb = base.GetControl<Galbenia.Windows.Controls.Button>("btnMxZb");
			btnSpMx = base.GetControl<Galbenia.Windows.Controls.Button>("btnSpMx");

			// The cast requires Action to be a StatTypePTypeCategoryListBaseAction; otherwise an
			// InvalidCastException is thrown before any handler is attached.
			StatTypePTypeCategoryListBaseAction action = (StatTypePTypeCategoryListBaseAction) this.Action;
			this.Loading += action.doFormLoading;
			grid.RowMouseEnter += action.doRowMouseEnter;
			// A double-click on the grid goes to doShowDetail. The two buttons below use their own
			// handlers, doShowBillDetail and doShowSpDetail.
			grid.NonNextLayerDoubleClick += action.doShowDetail;
			__button1.Click += action.doGridPagerRefresh;
			btnMxZb.Click += action.doShowBillDetail;
			btnSpMx.Click += action.doShowSpDetail;
		}
	}
}
