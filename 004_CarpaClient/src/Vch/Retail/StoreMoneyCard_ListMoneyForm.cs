/*
 * Connects the row-delete column of a grid to StoreMoneyCard_ListMoneyAction. Only Grid is kept as
 * a field.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.vch.Retail
{
    public class StoreMoneyCard_ListMoneyForm : Form
    {
        internal XWGrid Grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.Grid = base.GetControl<XWGrid>("Grid");
            // The column is found by a generated name that includes the grid's name. It is held
            // only in a local, so afterwards it is reachable only through its Click handler.
            RowDeleteColumn deleteColumn = base.GetControl<RowDeleteColumn>("__卍Grid卍rowDeleteColumn1");
            StoreMoneyCard_ListMoneyAction action = (StoreMoneyCard_ListMoneyAction)base.Action;
            deleteColumn.Click += new EventHandler<RowDeleteColumnClickEventArgs>(action.OnDeleteRowData);
        }
    }
}
