/*
 * Wires a statistics detail report form. InitializeAction resolves its hidden fields, labels, unit
 * drop-down, grid, print button and report action by name. It then casts the form's Action to
 * StatTypePTypeDetailListBaseAction and attaches that action's handlers. doFormLoading runs on the
 * form's Loading event, and doRowMouseEnter runs on row hover.
 */
using System;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Stat {
	public class StatTypePTypeDetailListBaseForm : Galbenia.Windows.Controls.Form {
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
		internal Galbenia.Windows.Controls.Button btnMx;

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
			btnMx = base.GetControl<Galbenia.Windows.Controls.Button>("btnMx");

			// The lookups must come before this block, since each subscription reads a field set
			// above.
			StatTypePTypeDetailListBaseAction action = (StatTypePTypeDetailListBaseAction) this.Action;
			this.Loading += action.doFormLoading;
			grid.RowMouseEnter += action.doRowMouseEnter;
			// Both a grid double-click and a btnMx click call doShowDetail. That one handler
			// therefore receives either the grid or the button as its sender.
			grid.NonNextLayerDoubleClick += action.doShowDetail;
			btnMx.Click += action.doShowDetail;
		}
	}
}
