/*
 * Binds a date range, the Branch, sKtype, sPtype and sBtype selectors, a filter, an ifshowred
 * checkbox and a grid. It wires statistics, row rendering and bill display to
 * StockAnalyseForProviderListForBillDetailAction. The ifshowred checkbox and the filter have no
 * handler here and are only bound.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Buy {
	public class StockAnalyseForProviderListForBillDetailForm : Form {
		internal DateEdit startdate;
		internal DateEdit enddate;
		internal XWSelectorEdit Branch;
		internal XWSelectorEdit sKtype;
		internal XWSelectorEdit sPtype;
		internal XWSelectorEdit sBtype;
		internal DropDownEdit Filter;
		internal CheckBox ifshowred;
		internal XWGrid grid;
		internal Button btnBill;

		protected override void InitializeAction() {
			startdate = GetControl<DateEdit>("startdate");
			enddate = GetControl<DateEdit>("enddate");
			Branch = GetControl<XWSelectorEdit>("Branch");
			sKtype = GetControl<XWSelectorEdit>("sKtype");
			sPtype = GetControl<XWSelectorEdit>("sPtype");
			sBtype = GetControl<XWSelectorEdit>("sBtype");
			Filter = GetControl<DropDownEdit>("Filter");
			ifshowred = GetControl<CheckBox>("ifshowred");
			Button __button1 = GetControl<Button>("__button1");
			grid = GetControl<XWGrid>("grid");
			btnBill = GetControl<Button>("btnBill");
			StockAnalyseForProviderListForBillDetailAction Action = (StockAnalyseForProviderListForBillDetailAction)base.Action;
			__button1.Click += new EventHandler(Action.doStat);
			// Double-clicking a grid row and clicking btnBill both reach doShowBill, so one method
			// serves both gestures.
			grid.RowDoubleClick += new EventHandler(Action.doShowBill);
			// doRowRendering receives a DataGridRowRenderingEventArgs on each RowRendering event
			// the grid raises.
			grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(Action.doRowRendering);
			btnBill.Click += new EventHandler(Action.doShowBill);
		}
	}
}
