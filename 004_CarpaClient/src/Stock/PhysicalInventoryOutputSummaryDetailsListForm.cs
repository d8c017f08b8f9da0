/*
 * Connects the inventory output summary details list to its action. Text labels for the filter
 * values, a grid and a print button are stored in fields. The grid's double-click, mouse-enter and
 * row-rendering events go to the action. So do the filter and show-bill button clicks.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Controls;

namespace CarpaClient.Stock
{
	public class PhysicalInventoryOutputSummaryDetailsListForm : Form
	{
		#region designfields
		internal VPanel filter;
		/// <summary>
		/// The labels are only stored here. Other code in the assembly can set them through these
		/// internal fields.
		/// </summary>
		internal TextLabel txtPFullnName;
		internal TextLabel txtKFullnName;
		internal TextLabel txtStartDate;
		internal TextLabel txtEndDate;
		internal TextLabel txtEFullName;
		internal TextLabel txtInitalQty;
		internal RFGrid grid;
		internal XWPrintButton btnPrint;
		#endregion

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			filter = GetControl<VPanel>("filter");
			txtPFullnName = GetControl<TextLabel>("txtPFullnName");
			txtKFullnName = GetControl<TextLabel>("txtKFullnName");
			txtStartDate = GetControl<TextLabel>("txtStartDate");
			txtEndDate = GetControl<TextLabel>("txtEndDate");
			txtEFullName = GetControl<TextLabel>("txtEFullName");
			txtInitalQty = GetControl<TextLabel>("txtInitalQty");
			grid = GetControl<RFGrid>("grid");
			btnPrint = GetControl<XWPrintButton>("btnPrint");
			Button button1 = GetControl<Button>("__button1");
			Button button2 = GetControl<Button>("__button2");
			PhysicalInventoryOutputSummaryDetailsListAction action = (PhysicalInventoryOutputSummaryDetailsListAction)Action;
			grid.RowDoubleClick += action.doShowBill;
			grid.RowMouseEnter += action.doRowMouseEnter;
			// Row rendering and mouse-enter handlers run per row, so per-row work in the action
			// repeats across the whole grid.
			grid.RowRendering += action.doRowRendering;
			button1.Click += action.doFilter;
			// doShowBill also handles the grid double-click above. Its signature must therefore
			// fit both the Click delegate and the RowDoubleClick delegate.
			button2.Click += action.doShowBill;
		}
	}
}
