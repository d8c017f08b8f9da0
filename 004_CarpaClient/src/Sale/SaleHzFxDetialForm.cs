/*
 * Stores a grid, previous and next layer buttons, a print button and panel, a queryDate label and
 * a hidden btypeid value in fields. It then hands two grid events to a SaleHzFxDetialAction:
 * LayerChanging goes to doLayerChanging and RowRendering goes to doRowRendering.
 */
using System;
using System.Windows.Browser;
using Galbenia.Windows.Controls;

namespace CarpaClient.Sale
{	
	public class SaleHzFxDetialForm : Form
	{
        internal HiddenField btypeid;
        internal Label queryDate;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        /// <summary>
        /// The previous and next layer buttons get no handlers here; only the grid's LayerChanging
        /// event is routed to the action.
        /// </summary>
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            btypeid = GetControl<HiddenField>("btypeid");
            queryDate = GetControl<Label>("queryDate");
            grid = GetControl<XWGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            printPannel = GetControl<HSpacer>("printPannel");
            btnPre = GetControl<XWPrevLayerButton>("btnPre");
            btnNext = GetControl<XWNextLayerButton>("btnNext");

            SaleHzFxDetialAction action = (SaleHzFxDetialAction)this.Action;
            grid.LayerChanging += action.doLayerChanging;
            grid.RowRendering += action.doRowRendering;
        }
	}	
}
