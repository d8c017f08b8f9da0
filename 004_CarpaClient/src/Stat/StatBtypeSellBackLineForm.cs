/*
 * Binds a sell-back line report's panel, date labels and grid, and sends both the single button
 * and a grid row double-click to StatBtypeSellBackLineAction.doShowDetail, so either gesture gives
 * the same result.
 */
using System;
using Galbenia.Windows.Controls;
using SelneFen.Stat;

namespace CarpaClient.Stat {
	public class StatBtypeSellBackLineForm : Form {
 
		HPanel HPanel;
		internal Label startdate;
		internal Label enddate;
		internal XWGrid grid;
		XWPrintButton btnPrint;
		HSpacer printPannel;
		
		protected override void InitializeAction(){

 			this.HPanel=this.GetControl<HPanel>("HPanel");  			
 			this.startdate=this.GetControl<Label>("startdate");  			
 			this.enddate=this.GetControl<Label>("enddate");  			
 			this.grid=this.GetControl<XWGrid>("grid");  			
 			this.btnPrint=this.GetControl<XWPrintButton>("btnPrint");  			
 			this.printPannel=this.GetControl<HSpacer>("printPannel");  			
			var action = (StatBtypeSellBackLineAction) this.Action;  		
			Button control;  		
 			
 			// This unnamed button's click opens the detail view through the same handler the grid
 			// uses.
 			control = this.GetControl<Button>("__button1");
			control.Click +=action.doShowDetail;  			
			this.grid.RowDoubleClick += action.doShowDetail;		
 			this.grid.RowMouseEnter +=action.doRowMouseEnter;  		
		}
	}
}
