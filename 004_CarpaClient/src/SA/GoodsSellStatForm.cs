/*
 * Binds the labels, grid, print button, report action and navigation buttons of a goods sales
 * statistics form, and routes their events to GoodsSellStatAction. Grid key presses, layer
 * changes, data binding and selection changes each have their own handler. Moving forward can
 * start from a row double-click, an Enter press or btnNext.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using Carpa.Silverlight;

namespace CarpaClient.SA
{
	///<remarks>
	///窗体：商品销售统计
	///</remarks>
	public class GoodsSellStatForm : Form
	{
		internal Label lblReport;
		internal HPanel SaleH;
		internal Label lbldata;
		internal XWGrid grid;
		internal XWPrintButton btnPrint;
		/// <summary>
		/// The report action is fetched with GetControl like the visual controls and gets no
		/// handlers here.
		/// </summary>
		internal ReportAction report;
		internal Button btnPre;
		internal Button btnNext;

		protected override void InitializeAction()
		{ 
			lblReport = GetControl<Label>( "lblReport" );
			SaleH = GetControl<HPanel>( "SaleH" );
			lbldata = GetControl<Label>( "lbldata" );
			grid = GetControl<XWGrid>( "grid" );
			btnPrint = GetControl<XWPrintButton>( "btnPrint" );
			report = GetControl<ReportAction>( "report" );
			Button __clickBtnShow = GetControl<Button>( "__button1" );
			btnPre = GetControl<Button>( "btnPre" );
			btnNext = GetControl<Button>( "btnNext" );
            GoodsSellStatAction action = (GoodsSellStatAction)Action;
			grid.RowKeyDown+=new EventHandler<DataGridRowKeyDownEventArgs>( action.doRowKeyDown );
			grid.LayerChanging += new EventHandler<XWGridLayerChangingEventArgs>( action.doLagerChanging );
			grid.AfterDataBind+=new EventHandler( action.doAfterBind );
			grid.SelectionChanged+=new EventHandler( action.doChange );
			// A row double-click, an Enter press on a row and btnNext all call doNext, so the
			// three share one forward path.
			grid.RowDoubleClick += new EventHandler( action.doNext );
			grid.RowEnterPress+=new EventHandler<System.ComponentModel.CancelEventArgs>( action.doNext );
			// The generated show button refreshes the grid pager through doGridPagerRefresh.
			__clickBtnShow.Click+=new EventHandler( action.doGridPagerRefresh );
			btnPre.Click+=new EventHandler( action.doPre );
			btnNext.Click+=new EventHandler( action.doNext );
		}
	}
}
