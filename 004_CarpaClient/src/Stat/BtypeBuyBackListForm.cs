/*
 * Binds the controls of a buy-back list report to fields and wires the filter, detail, line and
 * red buttons and grid events to a BtypeBuyBackListAction. One Button variable is reused for each
 * unnamed button, so each button must get its handler before the next lookup overwrites the
 * variable.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stat {
	public class BtypeBuyBackListForm : Form {
 
		internal HiddenField Red;
		Label lblTitle;
		internal Label startdate;
		internal Label enddate;
		internal XWGrid grid;
		XWPrintButton btnPrint;
		HSpacer printPannel;
		XWPrevLayerButton btnPre;
		XWNextLayerButton btnNext;
		internal Button btnRed;
		
		protected override void InitializeAction(){

 			this.Red=this.GetControl<HiddenField>("Red");  			
 			this.lblTitle=this.GetControl<Label>("lblTitle");  			
 			this.startdate=this.GetControl<Label>("startdate");  			
 			this.enddate=this.GetControl<Label>("enddate");  			
 			this.grid=this.GetControl<XWGrid>("grid");  			
 			this.btnPrint=this.GetControl<XWPrintButton>("btnPrint");  			
 			this.printPannel=this.GetControl<HSpacer>("printPannel");  			
			var action = (BtypeBuyBackListAction) this.Action;  		
			Button control;  		
 			
 			control = this.GetControl<Button>("__button1");//自动过滤
			control.Click +=action.doInput;  			
 			this.btnPre=this.GetControl<XWPrevLayerButton>("btnPre");  			
 			this.btnNext=this.GetControl<XWNextLayerButton>("btnNext");  			
 			// btnRed has to be fetched here so that the Click subscription at the end of the
 			// method has a control to attach to.
 			this.btnRed=this.GetControl<Button>("btnRed");  			
 			
 			control = this.GetControl<Button>("__button2");//查看明细
			control.Click +=action.doShowDetail;  			
 			
 			control = this.GetControl<Button>("__button3");//查看往来帐
			control.Click +=action.doShowLine;  			
			// Double-clicking the grid runs the same doShowDetail handler as __button2.
			this.grid.NonNextLayerDoubleClick += action.doShowDetail;		
 			this.grid.RowMouseEnter +=action.doRowMouseEnter;  			
 			this.btnRed.Click +=action.doRed;  		
		}
	}
}
