/*
 * Binds a product sell-back list report's hidden fields, labels, grid and layer buttons to fields,
 * and wires the filter, detail, line and red actions to a StatPtypeSellBackListAction. ckRed is
 * internal, so other types in the assembly can read it, while parid stays private; neither gets a
 * handler here. Detail can be reached both from __button2 and from the grid's
 * NonNextLayerDoubleClick event.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stat {
	public class StatPtypeSellBackListForm : Form {

		internal HiddenField ckRed;
		HiddenField parid;
		Label titlePage;
		internal Label startdate;
		internal Label enddate;
		internal XWGrid grid;
		XWPrintButton btnPrint;
		HSpacer printPannel;
		XWPrevLayerButton btnPre;
		XWNextLayerButton btnNext;
		internal Button btnRed;
		
		protected override void InitializeAction(){

 			this.ckRed=this.GetControl<HiddenField>("ckRed");  			
 			this.parid=this.GetControl<HiddenField>("parid");  			
 			this.titlePage=this.GetControl<Label>("titlePage");  			
 			this.startdate=this.GetControl<Label>("startdate");  			
 			this.enddate=this.GetControl<Label>("enddate");  			
 			this.grid=this.GetControl<XWGrid>("grid");  			
 			this.btnPrint=this.GetControl<XWPrintButton>("btnPrint");  			
 			this.printPannel=this.GetControl<HSpacer>("printPannel");  			
			var action = (StatPtypeSellBackListAction) this.Action;  		
			Button control;  		
 			
 			control = this.GetControl<Button>("__button1");//自动过滤
			control.Click +=action.doInput;  			
 			// btnPre and btnNext are fetched with no handlers attached in this method.
 			this.btnPre=this.GetControl<XWPrevLayerButton>("btnPre");  			
 			this.btnNext=this.GetControl<XWNextLayerButton>("btnNext");  			
 			this.btnRed=this.GetControl<Button>("btnRed");  			
 			
 			control = this.GetControl<Button>("__button2");//查看明细
			control.Click +=action.doShowDetail;  			
 			
 			control = this.GetControl<Button>("__button3");//查看往来帐
			control.Click +=action.doShowLine;  			
			// This uses the same handler as __button2, so a double-click and the button both lead
			// to the same detail view.
			this.grid.NonNextLayerDoubleClick += action.doShowDetail;		
 			this.grid.RowMouseEnter +=action.doRowMouseEnter;  			
 			this.btnRed.Click +=action.doRed;  		
		}
	}
}
