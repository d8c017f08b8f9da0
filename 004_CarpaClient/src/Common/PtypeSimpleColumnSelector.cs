/*
 * Lets a user pick product rows for a grid column, either by typing text and pressing Enter or by
 * opening a selector page with the button, and writes the chosen products into the grid. Enter
 * looks the text up through BillPublicServiceProxy and merges the single result into the selected
 * row. The button sets the ifMult field, builds the page parameters and opens the page.
 * DoSelectorSelected later reads ifMult back, so it depends on the button click running first.
 * Both paths can reject products already in the grid, set row defaults, refresh the shared ptype
 * cache, and default the quantity when the BillType hidden field is "216".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Carpa.Collections;
using CarpaServer.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaServer.Vch.Proxy;
using CarpaServer;

namespace CarpaClient.Common
{
    public class PtypeSimpleColumnSelector : BaseTypeSelector
    {
        /// <summary>
        /// Written by DoButtonClick and read by DoSelectorSelected. True lets the page return
        /// several rows, which may be appended as new grid rows; false overwrites the current row.
        /// </summary>
        private bool ifMult;
        /// <summary>
        /// 促销模块-商品属性
        /// </summary>
        public int PromoStylePtype { get; set; }
        /// <summary>
        /// 促销模块-折扣模式
        /// </summary>
        public int PromoStyleDiscount { get; set; }
        public PtypeSimpleColumnSelector()
        {
            DefaultCacheSelectorPage = false;
        }

        /// <summary>
        /// 回车选择
        /// </summary>
        /// <param name="e"></param>
        protected override void DoEnterPress(Galbenia.Windows.Controls.EnterPressEventArgs e)
        {
            // Empty text returns without touching e, so the edit's default Enter handling goes
            // ahead.
            if (string.IsNullOrEmpty(OwningEdit.Text))
                return;
            // Text that is present but unchanged makes no server lookup; the event is cancelled so
            // the row keeps its current product.
            if (OwningEdit.Text != "" && !OwningEdit.IsTextChanged)
            {
                e.Cancel = true;
                return;
            }
            HashObject chvParams = new HashObject();
            //放未选中值
            chvParams["filter"] = OwningEdit.Text;
            //按哪个条件筛选
            chvParams["chvMode"] = OwningEdit.DataField;
            //当为回车事件时，筛选条件为组合条件
            if (OwningEdit.DataField == "typeid")
            {
                // A column bound to typeid looks the text up by its display field, as a combined
                // condition, instead of by the raw id.
                chvParams["chvMode"] = OwningEdit.DisplayField;
                chvParams["iscombination"] = "1";
            }
            IHashObject returnRow = new BillPublicServiceProxy().GetPtypeSimpleIdentity(chvParams);
            // No match shows an alert and keeps focus in the cell so the user can correct the
            // text.
            if (returnRow == null)
            {
                Galbenia.Windows.Common.UIUtils.CheckAlert(true, "系统没有该商品或者该商品不在您权限范围内！");
                e.FocusNext = false;
                e.Cancel = true;
                return;
            }
            // A result holding an "identity" key returns here, leaving the row unchanged and e
            // untouched.
            if (returnRow.ContainsKey("identity"))
                return;
            //当前焦点所在行的数据
            IHashObject curRow = OwningGrid.SelectedRowData;
            if (curRow == null)
            {
                curRow = new HashObject();
            }
            //当选择商品重复时，且为禁止重复模式下
            IHashObject cp = XWSelectorEdit.ParseParams(OwningColumn.Params);
            // The duplicate check runs only when the column params set checkrepeat to "true" and
            // the product differs from the row's own typeid. Re-entering a row's current product
            // is therefore never reported as a duplicate.
            if (cp != null && cp.GetValue("checkrepeat", "false") == "true" && curRow.GetValue("typeid", "") != returnRow.GetValue("typeid", ""))
            {
                //当前表格中数据
                IList list = OwningGrid.SaveData();
                // Ids are joined with commas on both sides, so only whole ids match. Rows 00012
                // and 00034 give ",00012,00034,"; searching ",0001," fails and ",00034," matches.
                string allTypeId = ",";
                if (list != null && list.Count != 0)
                {
                    foreach (IHashObject item in list)
                    {
                        if (item == null)
                            continue;
                        allTypeId += item.GetValue("typeid", "") + ",";
                    }
                }
                if (allTypeId.Contains(string.Format(",{0},", returnRow.GetValue("typeid", ""))))
                {
                    Galbenia.Windows.Common.UIUtils.CheckAlert(true, "该商品已经存在！");
                    e.FocusNext = false;
                    e.Cancel = true;
                    return;
                }
            }
            // Must run before CopyTo, because it tests the current row's qty before the returned
            // row overwrites it.
            SetQtyByEnter(returnRow, curRow);
            returnRow.CopyTo(curRow);
            // Only a missing, null or empty datastate becomes "新增"; any existing state on the row
            // is kept.
            if (!curRow.ContainsKey("datastate")) curRow.Add("datastate", "新增"); else if (curRow["datastate"] == null) curRow["datastate"] = "新增"; else if (curRow["datastate"].ToString() == "") curRow["datastate"] = "新增";
            if (OwningGrid.FindColumn("discount") != null) if (OwningGrid.FindColumn("discount").IsReadOnly) curRow["discount"] = 1;
            curRow["baojiamode"] = 0;
            curRow["xianjiamode"] = 1;
            curRow["discount"] = 1;
            // Tax comes from saledefaultrate only when that value is non-empty and the grid has a
            // tax column; in every other case it is 0.
            if (curRow.GetValue<string>("saledefaultrate") != "" && curRow.GetValue<string>("saledefaultrate") != null && OwningGrid.FindColumn("tax", true) != null) curRow["tax"] = curRow.GetValue<decimal>("saledefaultrate"); else curRow["tax"] = 0;
            //商品若不替代商品则替代商品修改为空
            curRow["itemid"] = null;
            curRow["itemname"] = null;
            //更新进全局缓存
            Galbenia.Windows.Common.XWClientBaseInfoCache.UpdateCache("ptype", "typeid", curRow["typeid"], curRow);
            OwningGrid.ModifySelectedRowData(curRow);
            e.Cancel = true;
            // Cancelling while setting FocusNext moves on to the next cell once the row has been
            // written.
            e.FocusNext = true;
        }

        /// <summary>
        /// 按钮点击
        /// </summary>
        protected override void DoButtonClick()
        {
            SelectorEdit owningEdit = this.OwningEdit;
            ifMult = true;
            string sktxt = string.Empty;
            //按回车进来且正文本已改变，代表不是清空文本
            if (owningEdit.IsEnterPressed && owningEdit.IsTextChanged)
            {
                sktxt = owningEdit.Text;
            }
            else
            {
                sktxt = "";
            }
            //当前行的商品数据，以判定按钮打开的是多选还是单选
            IHashObject curRow = OwningGrid.SelectedRowData;
            if (curRow == null)
            {
                curRow = new HashObject();
            }
            // Single selection is used when the row already has a product and either text was
            // typed or the button was clicked directly. Example: a filled row, Enter pressed with
            // unchanged text, gives sktxt "" and IsEnterPressed true, so the page stays
            // multi-select.
            if (curRow.GetValue("typeid") != "" && curRow.GetValue("typeid") != null && (sktxt != "" || (sktxt == "" && !owningEdit.IsEnterPressed)))
            {
                //打开页面单选
                ifMult = false;
            }
            IHashObject chvParams = new HashObject();
            // A non-null Params on the edit is enough to ask for combined-condition filtering.
            if (OwningEdit.Params != null)
            {
                //筛选条件为组合条件
                chvParams["iscombination"] = "1";
            }
            chvParams["ifmult"] = ifMult;
            chvParams["datafield"] = (this.OwningEdit.DisplayField ?? this.OwningEdit.DataField);
            chvParams["filter"] = sktxt;
            // The filter is also stored under the field's own name, the display field when set and
            // otherwise the data field.
            chvParams[this.OwningEdit.DisplayField ?? this.OwningEdit.DataField] = sktxt;
            // Parameters are copied into the edit before SelectorPage is assigned, so the page
            // opens with them.
            chvParams.CopyTo(owningEdit.SelectorPageParams);
            owningEdit.SelectorPage = this.RequirePageName();
        }

        protected override object DoSelectorSelected(Galbenia.Windows.Controls.SelectorSelectedEventArgs e)
        {
            // 获取返回的商品行
            IList returnRowList = (e.Form.Action as PtypeSimpleSelectorAction).ReturnRowDataList;
            IHashObject curRow = OwningGrid.SelectedRowData;
            if (curRow == null)
            {
                curRow = new HashObject();
            }
            //当前数据集区间
            IList list = OwningGrid.SaveData();
            string allTypeId = ",";       //当前数据集合区间商品编码
            if (list != null && list.Count != 0)
            {
                foreach (IHashObject item in list)
                {
                    if (item == null)
                        continue;
                    allTypeId += item.GetValue("typeid", "") + ",";
                }
            }
            //返回设定数量的值
            SetQtyByClick(returnRowList, curRow, ifMult);
            //最后信息设定
            string msg = string.Empty;  //商品名称集合提示
            IHashObject cp = XWSelectorEdit.ParseParams(OwningColumn.Params);
            foreach (IHashObject returnRow in returnRowList)
            {
                // The cache is refreshed for every returned row, including rows skipped below as
                // duplicates.
                Galbenia.Windows.Common.XWClientBaseInfoCache.UpdateCache("ptype", "typeid", returnRow["typeid"], returnRow);
                if (cp != null && cp.GetValue("checkrepeat", "false") == "true" && allTypeId.Contains(string.Format(",{0},", returnRow.GetValue("typeid", ""))))
                {
                    msg += returnRow.GetValue("fullname", "") + ",";
                    continue;
                }
                // In single mode each returned row overwrites the current row, so the last one
                // written stays.
                if (!ifMult)
                {
                    returnRow.CopyTo(curRow);
                    if (!curRow.ContainsKey("datastate")) curRow.Add("datastate", "新增"); else if (curRow["datastate"] == null) curRow["datastate"] = "新增"; else if (curRow["datastate"].ToString() == "") curRow["datastate"] = "新增";
                    if (OwningGrid.FindColumn("discount") != null) if (OwningGrid.FindColumn("discount").IsReadOnly) curRow["discount"] = 1;
                    curRow["baojiamode"] = 0;
                    curRow["xianjiamode"] = 1;
                    curRow["discount"] = 1;
                    if (curRow.GetValue<string>("saledefaultrate") != "" && curRow.GetValue<string>("saledefaultrate") != null && OwningGrid.FindColumn("tax", true) != null) curRow["tax"] = curRow.GetValue<decimal>("saledefaultrate"); else curRow["tax"] = 0;
                    //商品若替代则替代商品清空
                    curRow["itemid"] = null;
                    curRow["itemname"] = null;
                    OwningGrid.ModifySelectedRowData(curRow);
                }
                else
                {
                    // A selected row that has data but no product is filled first. Once filled it
                    // has a typeid, so every later row is appended. When no row was selected,
                    // curRow is an empty new object, fails the Count test, and every returned row
                    // is appended.
                    if (curRow != null && curRow.Count > 0 && string.IsNullOrEmpty(curRow.GetValue<string>("typeid")))
                    {
                        returnRow.CopyTo(curRow);
                        if (!curRow.ContainsKey("datastate")) curRow.Add("datastate", "新增"); else if (curRow["datastate"] == null) curRow["datastate"] = "新增"; else if (curRow["datastate"].ToString() == "") curRow["datastate"] = "新增";
                        if (OwningGrid.FindColumn("discount") != null) if (OwningGrid.FindColumn("discount").IsReadOnly) curRow["discount"] = 1;
                        curRow["baojiamode"] = 0;
                        curRow["xianjiamode"] = 1;
                        curRow["discount"] = 1;
                        if (curRow.GetValue<string>("saledefaultrate") != "" && curRow.GetValue<string>("saledefaultrate") != null && OwningGrid.FindColumn("tax", true) != null) curRow["tax"] = curRow.GetValue<decimal>("saledefaultrate"); else curRow["tax"] = 0;
                        curRow["itemid"] = null;
                        curRow["itemname"] = null;
                        OwningGrid.ModifySelectedRowData(curRow);
                    }
                    else
                    {
                        try
                        {
                            // An exception from CheckCanAppend propagates and stops the loop; rows
                            // already written stay in the grid.
                            OwningGrid.CheckCanAppend();
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                        if (!returnRow.ContainsKey("datastate")) returnRow.Add("datastate", "新增"); else if (returnRow["datastate"] == null) returnRow["datastate"] = "新增"; else if (returnRow["datastate"].ToString() == "") returnRow["datastate"] = "新增";
                        if (OwningGrid.FindColumn("discount") != null) if (OwningGrid.FindColumn("discount").IsReadOnly) returnRow["discount"] = 1;
                        returnRow["baojiamode"] = 0;
                        returnRow["xianjiamode"] = 1;
                        returnRow["discount"] = 1;
                        if (returnRow.GetValue<string>("saledefaultrate") != "" && returnRow.GetValue<string>("saledefaultrate") != null && OwningGrid.FindColumn("tax", true) != null) returnRow["tax"] = returnRow.GetValue<decimal>("saledefaultrate"); else returnRow["tax"] = 0;
                        //商品如果若替代则替代商品清空
                        returnRow["itemid"] =null;
                        returnRow["itemname"]=null;
                        OwningGrid.AppendRowData(returnRow);
                    }
                }
            }
            if (msg != "")
            {
                // Lists the full names of skipped duplicates with the trailing comma removed.
                // Focus then returns to this column if the selected row still has no product;
                // otherwise it moves to the next row's first column.
                Galbenia.Windows.Common.MessageBox.Show(string.Format("选择的商品中：{0} 已存在！", msg.TrimEnd(',')));
                //当当前行商品不为空且多行选择时，焦点定位到下行第一列
                if (OwningGrid.SelectedRowData == null || OwningGrid.SelectedRowData.GetValue("typeid", "") == "") OwningGrid.FocusSelectedRowColumn(OwningEdit.DataField); else OwningGrid.FocusNextRowFirstColumn();
            }
            // Always returns null, because the rows have already been written to the grid.
            return null;
        }

        public override string RequirePageName()
        {
            return "~/Common/PtypeSimpleSelector.gaml";
        }

        /// <summary>
        /// 回车商品或多行查询商品
        /// </summary>
        /// <param name="returnRowList"></param>
        /// <param name="curRow"></param>
        /// <param name="ifMult"></param>
        private void SetQtyByClick(IList returnRowList, IHashObject curRow, bool ifMult)
        {
            // Quantities are defaulted only when isPromoBill is true, and only when rows were
            // returned.
            if (!isPromoBill())
                return;
            if (returnRowList == null || returnRowList.Count == 0)
                return;
            // Computed once, before the loop, from the current row's qty, which is what the first
            // returned row may replace.
            bool ifCurQty = !string.IsNullOrEmpty(curRow.GetValue<string>("qty"));
            int num = 1;
            foreach (IHashObject returnRow in returnRowList)
            {
                // In multi mode only the first row can land in the current row, so only it keeps a
                // quantity already typed there. Every later row gets 1. Example: current qty "3"
                // with three rows returned leaves the first row's qty alone and sets 1 on the
                // other two.
                if (ifMult)
                {
                    if (num == 1)
                    {
                        //如果当前行为空，则数量设置为1
                        if (!ifCurQty)
                        {
                            returnRow["qty"] = 1;
                        }
                        num++;
                    }
                    else
                    {
                        returnRow["qty"] = 1;
                    }
                }
                else
                {
                    // In single mode every returned row gets 1 when the current row has no
                    // quantity.
                    if (!ifCurQty)
                    {
                        returnRow["qty"] = 1;
                    }
                }
            }
        }

        /// <summary>
        /// 查询商品返回数量
        /// </summary>
        /// <param name="returnRow"></param>
        /// <param name="curRow"></param>
        private void SetQtyByEnter(IHashObject returnRow, IHashObject curRow)
        {
            if (!isPromoBill())
                return;
            // Same rule as the single-mode branch of SetQtyByClick: a quantity the current row
            // already has is never replaced with 1.
            if (string.IsNullOrEmpty(curRow.GetValue<string>("qty")))
            {
                returnRow["qty"] = 1;
            }
        }

        /// <summary>
        /// 判断当前单据是否是组合赠送单
        /// </summary>
        /// <returns></returns>
        private bool isPromoBill()
        {
            //单据类型
            HiddenField bill = OwningGrid.Form.FindControl<HiddenField>("BillType");
            // A missing BillType field or a null value counts as not a promotional bill.
            if (bill == null || bill.Value == null)
                return false;
            // The value is compared as a string with "216".
            return bill.Value.ToString() == "216";
        }
    }

}
