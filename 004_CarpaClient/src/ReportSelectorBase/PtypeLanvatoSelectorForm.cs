/*
 * Binds a filter box, a tree grid with a multi-select column, and expand buttons, and routes their
 * events to PtypeLanvatoSelectorAction. Filtering is reachable from an Enter press in the filter
 * box or from the first local button, and both call doFilter.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.ReportSelectorBase {
	public class PtypeLanvatoSelectorForm : Form {
		internal TextEdit filter;
		internal TreeGrid grid;
		internal Button btnExpandCurrent;
		internal Button btnExpandAll;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.filter = base.GetControl<TextEdit>("filter");
			Button __button1 = base.GetControl<Button>("__button1");
			this.grid = base.GetControl<TreeGrid>("grid");
			// The multi-select column is fetched by its exact stored name and kept only in a
			// local; its Change subscription sends check changes to doCheckBox.
			MultiSelectColumn __卍grid卍multiSelectColumn1 = base.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
			Button __button2 = base.GetControl<Button>("__button2");
			this.btnExpandCurrent = base.GetControl<Button>("btnExpandCurrent");
			this.btnExpandAll = base.GetControl<Button>("btnExpandAll");
			PtypeLanvatoSelectorAction vAction = (PtypeLanvatoSelectorAction)this.Action;
			this.filter.EnterPress+=vAction.doFilter;
			__button1.Click+=vAction.doFilter;
			this.grid.RowEnterPress+=vAction.doEnterPress;
			this.grid.NonNextLayerDoubleClick+=vAction.doRowDbClick;
			this.grid.BeforeDataBind+=vAction.doBindHistoryData;
			this.grid.SelectionChanged+=vAction.doGridRowSelectChanged;
			__卍grid卍multiSelectColumn1.Change+=vAction.doCheckBox;
			__button2.Click+=vAction.doConfirm;
			this.btnExpandCurrent.Click+=vAction.doOpenCur;
			this.btnExpandAll.Click+=vAction.doOpenAll;
		}
	}
}
