/*
 * Binds a layered list form to its PtypeBuyBackListAction. It fetches hidden fields, labels, a
 * grid, a print button, previous and next layer buttons and several plain buttons by name, then
 * hands grid and button events to handlers on the action. Controls other than the unnamed buttons
 * are kept in internal fields, which the rest of the assembly can reach. The unnamed buttons stay
 * as locals because their click subscriptions are all this method needs from them.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Diagnostics;

namespace CarpaClient.Stat
{
	public class PtypeBuyBackListForm : Form
	{
	    [DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
		    this.Red = base.GetControl<HiddenField>("Red");
		    this.parid = base.GetControl<HiddenField>("parid");
		    this.titlePage = base.GetControl<Label>("titlePage");
		    this.startdate = base.GetControl<Label>("startdate");
		    this.enddate = base.GetControl<Label>("enddate");
		    this.grid = base.GetControl<XWGrid>("grid");
		    this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
		    this.printPannel = base.GetControl<HSpacer>("printPannel");
		    Button __button1 = base.GetControl<Button>("__button1");
		    this.btnPre = base.GetControl<XWPrevLayerButton>("btnPre");
		    this.btnNext = base.GetControl<XWNextLayerButton>("btnNext");
		    this.btnRed = base.GetControl<Button>("btnRed");
		    Button __button2 = base.GetControl<Button>("__button2");
		    Button __button3 = base.GetControl<Button>("__button3");
		
			PtypeBuyBackListAction action = (PtypeBuyBackListAction)base.Action;
		
		    // Grid double-clicks that do not move to a next layer and __button2 both call
		    // doShowDetail, so two paths lead to the same handler.
		    this.grid.NonNextLayerDoubleClick += new EventHandler(action.doShowDetail);
		    // Mouse-enter uses the generic EventHandler, so the action receives the entered row
		    // through DataGridRowMouseEnterEventArgs.
		    this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
		    __button1.Click += new EventHandler(action.doInput);
		    this.btnRed.Click += new EventHandler(action.doRed);
		    __button2.Click += new EventHandler(action.doShowDetail);
			__button3.Click += new EventHandler(action.doShowLine);
		}
		
        internal HiddenField Red;

        internal HiddenField parid;

        internal Label titlePage;

        internal Label startdate;

        internal Label enddate;

        internal XWGrid grid;

        internal XWPrintButton btnPrint;

        internal HSpacer printPannel;

        internal XWPrevLayerButton btnPre;

        internal XWNextLayerButton btnNext;

        internal Button btnRed;
	}
}
