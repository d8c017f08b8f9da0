/*
 * Binds a list grid, two date labels, and print and layer navigation buttons, then routes grid
 * events and three local buttons to BTypeGiveListAction. Only the grid and the three local buttons
 * get handlers here; the print and layer buttons are just stored.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.GiveBill {
	public class BTypeGiveListForm : Form {
		internal HPanel HPanel;
		internal Label startdate;
		internal Label enddate;
		internal XWGrid grid;
		internal XWPrintButton btnPrint;
		internal HSpacer printPannel;
		internal XWPrevLayerButton btnPre;
		internal XWNextLayerButton btnNext;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.HPanel = base.GetControl<HPanel>("HPanel");
			this.startdate = base.GetControl<Label>("startdate");
			this.enddate = base.GetControl<Label>("enddate");
			this.grid = base.GetControl<XWGrid>("grid");
			this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
			this.printPannel = base.GetControl<HSpacer>("printPannel");
			Button __button1 = base.GetControl<Button>("__button1");
			this.btnPre = base.GetControl<XWPrevLayerButton>("btnPre");
			this.btnNext = base.GetControl<XWNextLayerButton>("btnNext");
			Button __button2 = base.GetControl<Button>("__button2");
			Button __button3 = base.GetControl<Button>("__button3");
			BTypeGiveListAction vAction = (BTypeGiveListAction)this.Action;
			// doShowDetail is reached two ways, from the grid's NonNextLayerDoubleClick event and
			// from __button2's click, so both paths run the same method.
			this.grid.NonNextLayerDoubleClick+=vAction.doShowDetail;
			this.grid.RowMouseEnter+=vAction.doRowMouseEnter;
			__button1.Click+=vAction.doInput;
			__button2.Click+=vAction.doShowDetail;
			__button3.Click+=vAction.doShowLine;
		}
	}
}
