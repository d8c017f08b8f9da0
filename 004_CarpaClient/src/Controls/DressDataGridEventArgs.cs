// Written after its caller, the older bill generation's price and discount pick
// (CarpaClient.vch.GoodsBillBase.EntryAndTotals OnPriceDiscountDoubleClick), and RowCalculatedEventArgs beside it.
using System;

namespace CarpaClient.Controls
{
    /// <summary>
    /// How a pick changes a grid row: a row that held no item yet is added, one that did is modified.
    /// </summary>
    public enum DressActionMode
    {
        Add,
        Modify
    }

    /// <summary>
    /// A pick's change to a row of a DressGrid: the row's index, the row data as the pick leaves it
    /// (ModifyData), and whether the pick only queried (closed without a selection: InQueryMode).
    /// </summary>
    public class DressDataGridEventArgs : EventArgs
    {
        public DressDataGridEventArgs(int rowIndex, DressActionMode action, object modifyData, bool inQueryMode)
        {
            RowIndex = rowIndex;
            Action = action;
            ModifyData = modifyData;
            InQueryMode = inQueryMode;
        }

        public int RowIndex { get; private set; }

        public DressActionMode Action { get; private set; }

        public object ModifyData { get; private set; }

        public bool InQueryMode { get; private set; }
    }
}
