/*
 * Looks up the filter box, the search button, the grid and a second button, and stores each of
 * them in an internal field.
 */
using System;
using System.Windows.Browser;
using Galbenia.Windows.Controls;

namespace CarpaClient.ReportSelectorBase
{	
	public class BeyondYearCurrencyForm : Form
	{
        internal TextEdit filter;
        internal Button search;
        internal XWGrid grid;
        internal Button btn;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            filter = GetControl<TextEdit>("filter");
            search = GetControl<Button>("search");
            grid = GetControl<XWGrid>("grid");
            btn = GetControl<Button>("btn");
            // The cast still checks that Action is a BeyondYearCurrencyAction and throws
            // InvalidCastException otherwise. No event is subscribed in this method.
            BeyondYearCurrencyAction action = (BeyondYearCurrencyAction)this.Action;
        }
    }	
}
