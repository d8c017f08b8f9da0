/*
 * Binds the controls of a sale-order detail query screen to fields and routes button clicks, form
 * loading and grid row events to a SaleOrderMxQueryAction. Each control is looked up by its string
 * name, so every name must match a control in the form layout. The loadOrderBill button and a grid
 * row double-click share one handler.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Sale {
	public class SaleOrderMxQueryForm : Form {

		internal Label hintLabel;
		internal Label startdate;
		internal Label enddate;
		internal TextLabel stype;
		internal RFGrid grid;
		XWPrintButton btnPrint;
		internal ReportAction printGrid;
		HSpacer printPannel;
		internal Button loadOrderBill;
		
		protected override void InitializeAction(){

 			this.hintLabel=this.GetControl<Label>("hintLabel");  			
 			this.startdate=this.GetControl<Label>("startdate");  			
 			this.enddate=this.GetControl<Label>("enddate");  			
 			this.stype=this.GetControl<TextLabel>("stype");  			
 			this.grid=this.GetControl<RFGrid>("grid");  			
 			this.btnPrint=this.GetControl<XWPrintButton>("btnPrint");  			
 			this.printGrid=this.GetControl<ReportAction>("printGrid");  			
 			this.printPannel=this.GetControl<HSpacer>("printPannel");  			
			// The form's Action must be a SaleOrderMxQueryAction; any other type makes this cast
			// throw.
			var action = (SaleOrderMxQueryAction) this.Action;  		
			Button control;  		
 			
 			control = this.GetControl<Button>("__button1");//自动过滤
			control.Click +=action.doInput;  			
 			// This field must be set before its Click subscription at the end of the method, or
 			// that line would dereference null.
 			this.loadOrderBill=this.GetControl<Button>("loadOrderBill");  			
 			
 			control = this.GetControl<Button>("__button2");//执行存储过程
			control.Click +=action.doExecPro;  			
			this.Loading += action.doFormLoading;		
 			this.grid.RowDoubleClick += action.doLoadOrderBill;		
 			this.grid.RowMouseEnter +=action.doRowMouseEnter;  			
 			this.grid.RowRendering +=action.doRowRendering;  			
 			this.grid.SummaryLoaded +=action.doSummaryLoaded;  			
 			this.loadOrderBill.Click +=action.doLoadOrderBill;  		
		}
	}
}
