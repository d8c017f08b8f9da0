/*
 * Routes edits in three number columns of the grid to one shared handler, dochange, and routes the
 * btnPre click to doSetInput on a StockAlarmSetByStockAction.
 */
using System;
using System.Windows.Browser;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stock
{	
	public class StockAlarmSetByStockForm : Form
	{
        internal TextLabel lbltiltle;
        internal XWGrid grid;
        internal Button btnPre;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            lbltiltle = GetControl<TextLabel>("lbltiltle");
            grid = GetControl<XWGrid>("grid");
            XWNumberColumn numberColumn1 = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn1");
            XWNumberColumn numberColumn2 = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn2");
            XWNumberColumn numberColumn3 = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn3");
            btnPre = GetControl<Button>("btnPre");

            StockAlarmSetByStockAction action = (StockAlarmSetByStockAction)this.Action;
            // All three columns subscribe the same method, so a change in any of them runs
            // identical code. Nothing here tells the handler which column changed beyond what the
            // event itself carries.
            numberColumn1.Change += action.dochange;
            numberColumn2.Change += action.dochange;
            numberColumn3.Change += action.dochange;
            btnPre.Click += action.doSetInput;
        }
	}	
}
