/*
 * Connects a bill query form to OMBillQueryAction. It fetches the grid, the grid's multi-select
 * column and three buttons known only by generated names. Column changes are routed to
 * doCheckSelect, and the buttons go to a pager refresh, bill creation and an attachment check.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Sale;
using Galbenia.Windows.Controls;
namespace CarpaClient.Sale
{
	public class OMBillQueryForm : Galbenia.Windows.Controls.Form
	{
        internal Galbenia.Windows.Controls.XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.MultiSelectColumn selectColumn = GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            Galbenia.Windows.Controls.Button refreshButton = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button createBillButton = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button checkAttachButton = GetControl<Galbenia.Windows.Controls.Button>("__button3");
            OMBillQueryAction action = (OMBillQueryAction)Action;
            selectColumn.Change += new EventHandler<ColumnChangeEventArgs>(action.doCheckSelect);
            // The three buttons are kept only in locals, so these Click handlers are their only
            // links to the action.
            refreshButton.Click += new EventHandler(action.doGridPagerRefresh);
            createBillButton.Click += new EventHandler(action.DoCreateBill);
            checkAttachButton.Click += new EventHandler(action.DoCheckAttach);
		}
	}
}
