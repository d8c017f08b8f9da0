/*
 * Keeps the grid, print panel and sync button in fields. It sends the grid's RowRendering to
 * showblue and the sync button's Click to doKucunSync on a StockPtypeInfoAction, and the cast
 * throws InvalidCastException for any other action type.
 */
using System;
using System.Windows.Browser;
using Galbenia.Windows.Controls;

namespace CarpaClient.WdShop
{	
	 public class StockPtypeInfoForm : Form
    {
        internal XWGrid grid;
        internal HSpacer printPannel;
        internal Button btnSync;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
            printPannel = GetControl<HSpacer>("printPannel");
            btnSync = GetControl<Button>("btnSync");

            StockPtypeInfoAction action = (StockPtypeInfoAction)this.Action;
            grid.RowRendering += action.showblue;
            btnSync.Click += action.doKucunSync;
        }
	}	    
}
