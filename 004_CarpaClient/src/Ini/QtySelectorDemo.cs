/*
 * A grid-cell selector that opens a colour and size quantity page for the row's product and writes
 * the result back into that row. Before the page opens, it requires a ptypeid and passes along the
 * row's existing colour and size quantities, renamed from the DressClientSettings field names to
 * plain keys. After a selection, it stores the page's returned records, the total count and a line
 * total in the row.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Controls;

using CarpaClient.Controls;
using CarpaServer;

namespace CarpaClient.Ini
{
    /// <summary>
    /// 数据选择器初始化定义类。
    /// </summary>
    public class QtySelectorDemo : XWSelector
    {
        public QtySelectorDemo()
        {
            DefaultAutoFocusNext = true;
            DefaultSelectorPage = "Demo/QtySelectorPageDemo.gaml";
        }

        /// <summary>
        /// 选择器按钮被点击时的响应操作。
        /// </summary>
        protected override void DoButtonClick()
        {
            XWSelectorEdit edit = OwningEdit;

            IHashObject ho = OwningGrid.SelectedRowData;
            // The selector cannot open without a product id, so it aborts instead of showing an
            // empty page.
            if (ho==null || String.IsNullOrEmpty(ho.GetValue<string>("ptypeid")))
            {
                throw new AbortException("商品编号为空。");
            }

            edit.SelectorPageParams["ptypeid"] = ho.GetValue<string>("ptypeid");
            IList colorSizeList = ho.GetValue<IList>("_colorSizeQty");
            if (colorSizeList != null)
            {
                IHashObjectList ListRet = new HashObjectList();
                foreach (IHashObject ho1 in colorSizeList)
                {
                    // Entries without a colour id are skipped and not passed to the page.
                    if (ho1.GetValue<string>(DressClientSettings.ColorIdField) == null)
                    {
                        continue;
                    }
                    IHashObject newHo = new HashObject();
                    newHo["colorid"] = ho1.GetValue<string>(DressClientSettings.ColorIdField);
                    newHo["colorname"] = ho1.GetValue<string>(DressClientSettings.ColorNameField);
                    newHo["sizeid"] = ho1.GetValue<string>(DressClientSettings.SizeIdField);
                    newHo["sizename"] = ho1.GetValue<string>(DressClientSettings.SizeNameField);
                    // The quantity is read and passed as a string, not as a number.
                    newHo["qty"] = ho1.GetValue<string>(DressClientSettings.QtyField);
                    ListRet.Add(newHo);
                }
                edit.SelectorPageParams["_colorSizeQty"] = ListRet;
            }
            else
            {
                // Explicitly clears any value left from an earlier opening, so the page does not
                // see stale quantities.
                edit.SelectorPageParams["_colorSizeQty"] = null;
            }

            base.DoButtonClick();

            // The edit text is used as a filter only when Enter was pressed after the text
            // changed. Otherwise the filter is null.
            edit.SelectorPageParams["filterstr"] = edit.IsEnterPressed && edit.IsTextChanged ? edit.Text : (string)null;

            // Options come from the edit's Params string. "a" is passed as a string and "b" as an
            // int.
            IHashObject options = XWSelectorEdit.ParseParams(edit.Params);
            edit.SelectorPageParams["paramA"] = options.GetValue<string>("a");
            edit.SelectorPageParams["paramB"] = options.GetValue<int>("b");
        }
        /// <summary>
        /// 选择值列表中的项目被选中之后的操作行为。
        /// </summary>
        /// <param name="e">框体接收到选择事件的参数。</param>
        /// <returns>当前选中的数据</returns>
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);

            // The page's action must implement IGoodsQtySelectorPageAction. Otherwise action is
            // null and the next lines throw.
            IGoodsQtySelectorPageAction action = e.Form.Action as IGoodsQtySelectorPageAction;
            IHashObject ho = OwningGrid.SelectedRowData;
            ho["_colorSizeQty"] = action.ReturnData;
            ho["qty"] = action.Count;
            // The line total is the returned count times the row's recprice. For example, Count 5
            // and recprice 20 give 100.
            ho["total"] = action.Count * ho.GetValue<decimal>("recprice");
            OwningGrid.ModifySelectedRowData(ho);
            // The row is read back after the modification, so the caller receives the grid's
            // stored version.
            return OwningGrid.SelectedRowData;
        }
    }
}
