/*
 * A grid-cell selector that opens a colour-and-size quantity page for the row's goods and writes
 * the result back into the row. DoButtonClick prepares the page parameters: the goods id, any
 * quantities chosen before (re-keyed to plain colorid/sizeid/qty names), the filter text and two
 * values parsed from the editor's Params. DoSelectorSelected then reads ReturnData and Count from
 * the page's IGoodsQtySelectorPageAction and updates the row's _colorSizeQty, qty and total.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient.Controls;

namespace CarpaClient.Base
{
    /// <summary>
    /// 选择多行，将返回多行数据
    /// 颜色尺码数量录入选择器
    /// </summary>
    public class QtySelectorDemo : XWSelector
    {
        public QtySelectorDemo()
            : base()
        {
            DefaultAutoFocusNext = true;
            // The selector page is loaded from this GAML path.
            DefaultSelectorPage = "Demo/QtySelectorPageDemo.gaml";
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            // The page's action must implement IGoodsQtySelectorPageAction; otherwise action is
            // null and the next lines throw.
            IGoodsQtySelectorPageAction action = e.Form.Action as IGoodsQtySelectorPageAction;
            IHashObject row=this.OwningGrid.SelectedRowData;
            row["_colorSizeQty"] = action.ReturnData;
            row["qty"] = action.Count;
            // total is Count times the row's recprice, so 5 pieces at 12.5 give 62.5. The row is
            // then written back and the refreshed selected row is returned.
            row["total"] = action.Count * row.GetValue<decimal>("recprice");
            this.OwningGrid.ModifySelectedRowData(row);
            return this.OwningGrid.SelectedRowData;
        }



        protected override void DoButtonClick()
        {
            XWSelectorEdit edit = this.OwningEdit;
            IHashObject row = this.OwningGrid.SelectedRowData;
            // Without a selected row or a ptypeid, the click is aborted with an AbortException
            // before the page opens.
            if (row == null || string.IsNullOrEmpty(row.GetValue<string>("ptypeid")))
            {
                throw new AbortException("商品编号为空。");
            }
            
            edit.SelectorPageParams["ptypeid"] = row.GetValue<string>("ptypeid");
            // Stored records use the DressClientSettings keys; they are copied into new records
            // under the plain colorid, colorname, sizeid, sizename and qty keys.
            IList list = row.GetValue<IList>("_colorSizeQty");
            if (list != null)
            {
                IHashObjectList hlist = new HashObjectList();
                foreach (IHashObject i in list)
                {
                    if (null == i.GetValue<string>(DressClientSettings.ColorIdField))
                    {
                        //颜色为null表示起草单据时，填写数量的时候，选择颜色尺码操作点击了取消按钮，所以不予赋值
                    }
                    else
                    {
                        IHashObject i2 = new HashObject();
                        i2["colorid"] = i.GetValue<string>(DressClientSettings.ColorIdField);
                        i2["colorname"] = i.GetValue<string>(DressClientSettings.ColorNameField);
                        i2["sizeid"] = i.GetValue<string>(DressClientSettings.SizeIdField);
                        i2["sizename"] = i.GetValue<string>(DressClientSettings.SizeNameField);
                        i2["qty"] = i.GetValue<string>(DressClientSettings.QtyField);
                        hlist.Add(i2);
                    }
                }
                edit.SelectorPageParams["_colorSizeQty"] = hlist;
            }
            else
            {
                // Without stored quantities the parameter is explicitly set to null.
                edit.SelectorPageParams["_colorSizeQty"] = null;
            }
            base.DoButtonClick();
            // filterstr carries the typed text only when Enter was pressed after the text changed;
            // otherwise it is null.
            edit.SelectorPageParams["filterstr"] = (edit.IsEnterPressed && edit.IsTextChanged) ? edit.Text : null;
            // The editor's Params are parsed into a hash, whose a value is passed on as the string
            // paramA and whose b value as the int paramB.
            IHashObject params2 = XWSelectorEdit.ParseParams(edit.Params);
            this.OwningEdit.SelectorPageParams["paramA"] = params2.GetValue<string>("a");
            this.OwningEdit.SelectorPageParams["paramB"] = params2.GetValue<int>("b");
        }
    }
}
