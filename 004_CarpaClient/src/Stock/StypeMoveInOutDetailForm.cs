/*
 * Binds a move in/out detail report's title, RFGrid and ReportAction to fields and wires querying,
 * form loading, data binding and detail navigation to a StypeMoveInOutDetailAction. doLoading is
 * attached to the Loading event here, so it runs when the form loads.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Stock {
	public class StypeMoveInOutDetailForm : Form {

		internal Label lblTitle;
		internal RFGrid grid;
		XWPrintButton PrintBtn;
		internal ReportAction report;
		HSpacer printPannel;
		Button btnDetail;
		Button btnPtypeDetail;
		
		protected override void InitializeAction(){

 			this.lblTitle=this.GetControl<Label>("lblTitle");  			
 			this.grid=this.GetControl<RFGrid>("grid");  			
 			this.PrintBtn=this.GetControl<XWPrintButton>("PrintBtn");  			
 			this.report=this.GetControl<ReportAction>("report");  			
 			this.printPannel=this.GetControl<HSpacer>("printPannel");  			
			var action = (StypeMoveInOutDetailAction) this.Action;  		
			Button control;  		
 			
 			control = this.GetControl<Button>("__button1");//自动过滤
			control.Click +=action.doQuery;  			
 			this.btnDetail=this.GetControl<Button>("btnDetail");  			
 			this.btnPtypeDetail=this.GetControl<Button>("btnPtypeDetail");  			
			this.Loading += action.doLoading;		
 			// A grid row double-click and btnDetail share doDetail, while btnPtypeDetail uses its
 			// own doPtypeDetail.
 			this.grid.RowDoubleClick += action.doDetail;		
 			this.grid.AfterDataBind += action.doAfterDataBind;		
 			this.btnDetail.Click +=action.doDetail;  			
 			this.btnPtypeDetail.Click +=action.doPtypeDetail;  		
		}
	}
}
