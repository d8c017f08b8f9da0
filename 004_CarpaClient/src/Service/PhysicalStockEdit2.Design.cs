/*
 * Binds the named controls of a stock-editing form to fields and attaches PhysicalStockEdit2Action
 * handlers to them. All lookups run first, then the cast, then the event wiring, so every
 * subscription targets an already assigned control. Three grid columns stay local, tied to the
 * action only through their handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.Service {
    public class PhysicalStockEdit2Form : Form {

		internal HiddenField allowNegativeStock;

		internal DropDownEdit ddlRate;

		internal TextEdit ptypeunits;

		internal PageControl Tab;

		internal XWGrid grid;

		internal ExpandablePageControl SerialPanel;

		internal Run SerialPanelRun;

		internal Button btnOk;

		#region generated code
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.allowNegativeStock = this.GetControl<HiddenField>("allowNegativeStock");
			this.ddlRate = this.GetControl<DropDownEdit>("ddlRate");
			this.ptypeunits = this.GetControl<TextEdit>("ptypeunits");
			this.Tab = this.GetControl<PageControl>("Tab");
			this.grid = this.GetControl<XWGrid>("grid");
			var produceDateColumn = this.GetControl<DateColumn>("__卍grid卍dateColumn1");
			var validDataColumn = this.GetControl<DateColumn>("__卍grid卍dateColumn2");
			var snColumn = this.GetControl<SelectorColumn>("__卍grid卍selectorColumn1");
			this.SerialPanel = this.GetControl<ExpandablePageControl>("SerialPanel");
			this.SerialPanelRun = this.GetControl<Run>("SerialPanelRun");
			this.btnOk = this.GetControl<Button>("btnOk");
			// A direct cast: an Action of any other type throws InvalidCastException before any
			// event is wired.
			var act = (PhysicalStockEdit2Action)this.Action;
			// A change in the ddlRate dropdown goes to doPTypeUnitsChange; the ptypeunits edit
			// itself gets no handler here.
			this.ddlRate.Change += new System.EventHandler(act.doPTypeUnitsChange);
			this.grid.SelectionChanged += new System.EventHandler(act.OnSelectionChanged);
			produceDateColumn.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(act.OnChangeProducedate);
			validDataColumn.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(act.OnChangValidDate);
			snColumn.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorEnterPressEventArgs>(act.OnEnterPress);
			// The selector column's shown text comes from doGetSNDisplayText, apart from its
			// EnterPress handling.
			snColumn.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(act.doGetSNDisplayText);
			this.btnOk.Click += new System.EventHandler(act.btnOkClick);
		}
		#endregion
	}
}
