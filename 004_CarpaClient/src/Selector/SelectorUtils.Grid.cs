// Written after NoControlCallSelector beside it and its twin SetColorSizeAction.OnPackClick, for the
// callers of the older bill generation (CarpaClient.vch.GoodsBillBase.EntryAndTotals price/discount
// pick, .Selection pack pick) that take the pick as a list or as a grid row's change.
using System;
using System.Collections;
using Carpa.Collections;
using CarpaClient.Controls;

namespace CarpaClient.Selector
{
    public static partial class SelectorUtils
    {
        /// <summary>
        /// 调用选择器: ReturnEvent receives the picked rows (returndata) when the selector closes
        /// with a selection; a close without one calls nothing.
        /// </summary>
        /// <param name="ReturnEvent">选择器选中记录</param>
        /// <param name="TypeFlag">选择器类型（同 NoControlCallSelector）</param>
        /// <param name="Params">参数集</param>
        public static void NoControlCallSelector(Action<IList> ReturnEvent, string TypeFlag, IHashObject Params)
        {
            NoControlCallSelector(delegate(object sender, EventArgs e, IHashObject selecteddata)
            {
                if (selecteddata == null || selecteddata.GetValue<int>("returndatacount") <= 0) return;
                ReturnEvent(selecteddata.GetValue<IList>("returndata"));
            }, TypeFlag, Params);
        }

        /// <summary>
        /// 调用选择器 for a value of the grid's selected row: the price field for the price modes
        /// (SR, B) and the discount field for the discount modes (D, K) that VchUtils.GetVchPriceDiscountMode
        /// gives, the mode ending SelectType ("typeid,mode"). When the selector closes, ReturnEvent
        /// receives the row (ModifyData, a copy holding the picked record's value of that field) at
        /// the row's index, Modify for a row with an item and Add for an empty one; a close without a
        /// selection comes InQueryMode with the row unchanged.
        /// </summary>
        public static void NoControlCallSelector(DressGrid grid, Action<DressDataGridEventArgs> ReturnEvent, string TypeFlag, string SelectType, string Filter)
        {
            int rowIndex = grid.SelectedRowIndex;
            IHashObject rowData = grid.SelectedRowData == null ? new HashObject() : grid.SelectedRowData.Clone();
            DressActionMode action = string.IsNullOrEmpty(rowData.GetValue<string>("typeid")) ? DressActionMode.Add : DressActionMode.Modify;
            string mode = SelectType == null ? "" : SelectType.Substring(SelectType.LastIndexOf(',') + 1);
            string field = mode == "D" || mode == "K" ? DressClientSettings.DiscountField : DressClientSettings.PriceField;
            NoControlCallSelector(delegate(object sender, EventArgs e, IHashObject selecteddata)
            {
                bool picked = selecteddata != null && selecteddata.GetValue<int>("returndatacount") > 0;
                if (picked)
                {
                    IHashObject record = (IHashObject)selecteddata.GetValue<IList>("returndata")[0];
                    rowData[field] = record[field];
                }
                ReturnEvent(new DressDataGridEventArgs(rowIndex, action, rowData, !picked));
            }, TypeFlag, SelectType, Filter);
        }
    }
}
