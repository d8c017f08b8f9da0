/*
 * Gets the grid by name into a field and casts the action to FactStocksListFreeItemAction. No
 * events are subscribed, so this form attaches no handlers to the grid.
 */
using System;
using Galbenia.Windows.Controls;


namespace CarpaClient.Stock
{
		public class FactStocksListFreeItemForm : Galbenia.Windows.Controls.Form
		{
	            internal Galbenia.Windows.Controls.XWGrid grid;

    [System.Diagnostics.DebuggerNonUserCode]
    protected override void InitializeAction()
    {
    this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
    CarpaClient.Stock.FactStocksListFreeItemAction action = ((CarpaClient.Stock.FactStocksListFreeItemAction)(this.Action));
}

        
        
		}
}
