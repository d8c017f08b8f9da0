/*
 * Binds a stock-age line report's hidden Stype and enddate fields, panel and grid to fields, then
 * wires filtering, detail and row hover to a StockAgeLineAction. Here enddate is a HiddenField,
 * not a Label.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stock {
	public class StockAgeLineForm : Form {
 
		HiddenField Stype; 
		HiddenField enddate;
		HPanel HPanel;
		internal XWGrid grid;
		XWPrintButton btnPrint;
		HSpacer printPannel;
		
		protected override void InitializeAction(){

 			this.Stype=this.GetControl<HiddenField>("Stype");  			
 			this.enddate=this.GetControl<HiddenField>("enddate");  			
 			this.HPanel=this.GetControl<HPanel>("HPanel");  			
 			this.grid=this.GetControl<XWGrid>("grid");  			
 			this.btnPrint=this.GetControl<XWPrintButton>("btnPrint");  			
 			this.printPannel=this.GetControl<HSpacer>("printPannel");  			
			var action = (StockAgeLineAction) this.Action;  		
			Button control;  		
 			
 			control = this.GetControl<Button>("__button1");//自动过滤
			control.Click +=action.doInput;  			
 			
 			control = this.GetControl<Button>("__button2");//查看明细
			control.Click +=action.doShowDetail;  			
			// A row double-click and __button2 both call doShowDetail.
			this.grid.RowDoubleClick += action.doShowDetail;		
 			this.grid.RowMouseEnter +=action.doRowMouseEnter;  		
		}
	}
}
