/*
 * A coupon-type column in a bill grid that fills rows either by typing a value and pressing Enter
 * or by picking entries from a search popup. On Enter, DoEnterPress looks the typed text up
 * through BillPublicServiceProxy and writes the match into the selected row. The popup path runs
 * DoButtonClick first, which decides between single and multiple selection and stores that choice
 * in ifMult. DoSelectorSelected then reads ifMult when the popup returns its rows. In single mode
 * it overwrites the selected row, and in multiple mode it appends new rows.
 */
using System;
using System.Collections;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaServer.Vch.Proxy;
using CarpaClient.Vch;

namespace CarpaClient.Coupon
{
    //选择器
    public class CouponTypeColumnSelector : BaseTypeSelector
    {
        #region 默认构造函数
        public CouponTypeColumnSelector()
        {
            // Turns off the default page caching for this selector, so each popup is opened under
            // that setting.
            DefaultCacheSelectorPage = false;
        }
        #endregion
        #region <当粘贴的时候赋值>
        //(新增)
        public SetSelectedRowData SetSelectedRowData { get; set; }
        #endregion
        /// <summary>
        /// The bill page the column belongs to (set by the coupon bills, as on the coupon code column).
        /// </summary>
        public GoodsBillUI Pack { get; set; }
        /// <summary>
        /// Set by DoButtonClick and read later by DoSelectorSelected, so the popup's result depends
        /// on the last button click.
        /// </summary>
        private bool ifMult;
        private BillPublicServiceProxy _service = new BillPublicServiceProxy();
        #region <回车的时候 对 是否进行弹出窗口的操作>
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            if (string.IsNullOrEmpty(OwningEdit.Text)) { return; }
            //此时需要选择 弹出窗口变量型,输入的值可能是错误的
            if (OwningEdit.Text != "" && OwningEdit.IsTextChanged == false)
            {
                // When the text is unchanged since the last selection, the row already holds it,
                // so the lookup is skipped.
                e.Cancel = true;
                return;
            }
            #region <解析XML>
            IHashObject param = XWSelectorEdit.ParseParams(OwningColumn.Params);
            IHashObject pp = new HashObject();
            pp[OwningColumn.DataField] = OwningEdit.Text;
            // Reads isdelete from the column's Params and falls back to -1 when it is absent, then
            // sends it with the typed value keyed by the column's DataField.
            pp["isdelete"] = param.GetValue<int>("isdelete", -1);
            #endregion

            IHashObject CouponType = _service.GetCouponTypeIdentity(pp);
            #region <判断是否查询 到了 该条记录 如果没查到 提示信息 并退出>
            if (CouponType == null)
            {
                UIUtils.CheckAlert(true, "系统没有该优惠券类型！");
                e.FocusNext = false;
                e.Cancel = true;
                return;
            }
            // A result carrying an identity key ends handling here without setting Cancel or
            // FocusNext, so the event continues as it came in.
            if (CouponType.ContainsKey("identity"))
            {
                return;
            }
            #endregion

            #region <得到选中行数据>
            IHashObject temp = OwningGrid.SelectedRowData;
            if (temp == null)
            {
                temp = new HashObject();
            }
            IHashObject dd = temp;
            #endregion

            // The callback can replace CouponType through ref, and it receives the current row (or
            // an empty one) so it can carry values over before the row is modified.
            if (SetSelectedRowData != null)
                SetSelectedRowData(ref CouponType, dd);

            OwningGrid.ModifySelectedRowData(CouponType);
       
            #region <回车的时候 向后移一个值>
            if (AfterEnterPress != null)
                AfterEnterPress(OwningEdit, e, CouponType);
            #endregion
            // Cancel plus FocusNext marks Enter as handled here and moves the cursor to the next
            // cell.
            e.Cancel = true;
            e.FocusNext = true;
        }
        #endregion

        #region <为弹出窗口赋参数>
        protected override void DoButtonClick()
        {
            var owningEdit = OwningEdit;
            #region <参数列表>
            ifMult = true; // 默认为可复选
            string enterPressText = string.Empty; //默认为空
            #endregion
            #region 判断 回车值是否改变
            // The text counts as a filter only when Enter was pressed after an edit; otherwise the
            // popup opens unfiltered.
            if (owningEdit.IsEnterPressed && owningEdit.IsTextChanged)
            {
                enterPressText = owningEdit.Text;
            }
            else
            {
                enterPressText = "";
            }
            #endregion
            #region <获取总行数据> APP20120227是否可以复选的说明 如果为按到此列的是行点击事件 设传入查询时查询结果不可复选
            IHashObject temp = OwningGrid.SelectedRowData;
            if (temp == null)
            {
                temp = new HashObject();
            }
            IHashObject selectrowdatameterpress = temp;
            // Single selection applies when the row already has a non-empty couponid and either a
            // filter was typed or the button was used without Enter. Example: a filled row plus a
            // button click gives ifMult false, so the pick replaces that row. An empty row keeps
            // multiple selection, and so does Enter on unchanged text.
            if (selectrowdatameterpress.GetValue<string>("couponid") != "" && selectrowdatameterpress.GetValue<string>("couponid") != null && (enterPressText != "" || enterPressText == "" && owningEdit.IsEnterPressed == false))
            {
                ifMult = false;
            }
            #endregion
            #region <解析XML>
            IHashObject param = XWSelectorEdit.ParseParams(OwningColumn.Params);
            IHashObject pp = new HashObject();
            pp["ifmult"] = ifMult ? 1 : 0; //插入该参数
            pp["datafield"] = owningEdit.DisplayField ?? owningEdit.DataField;
            pp["filter"] = enterPressText;
            pp["isdelete"] = param.GetValue<int>("isdelete", -1);
            // The filter text is stored under both "filter" and the display (or data) field name
            // before everything is copied into the popup parameters.
            pp[owningEdit.DisplayField ?? owningEdit.DataField] = enterPressText;
            pp.CopyTo(owningEdit.SelectorPageParams);
            #endregion
            //弹出SelectorPage
            owningEdit.SelectorPage = RequirePageName();
        }
        #endregion
        #region 当窗口弹出后点击确定或按回车后赋值 （新UI）

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {

            IList rowDataList = (e.Form.Action as CouponTypeSearchAction).ReturnRowDataList;
            IHashObject paradata = XWSelectorEdit.ParseParams(OwningColumn.Params);
            #region <得到选中行数据>
            IHashObject temp = OwningGrid.SelectedRowData;
            if (temp == null)
            {
                temp = new HashObject();
            }
            // Cloned once before the loop, so every returned row is passed the same snapshot of
            // the original selected row, even after earlier iterations modify the grid.
            IHashObject common = temp.Clone(true);
            #endregion
            foreach (IHashObject rowData in rowDataList)
            {
                var rowValue = rowData.Clone(true);
                #region <赋 区域值>

                if (SetSelectedRowData != null)
                    SetSelectedRowData(ref rowValue, common);
                if (!ifMult)
                {
                    // In single mode each returned row overwrites the selected row, so with
                    // several returned rows the last one remains.
                    OwningGrid.ModifySelectedRowData(rowValue);
                }
                else
                {
                    try
                    {
                        // Checked before each append. An exception stops the loop, but rows
                        // appended in earlier iterations stay in the grid.
                        OwningGrid.CheckCanAppend();
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    OwningGrid.AppendRowData(rowValue);
                }
                #endregion
            }
            return null;
        }
        #endregion
        #region <弹出窗口名称>
        public override string RequirePageName()
        {
            return "~/Coupon/CouponTypeSearch.gaml";
        }
        #endregion

    }
}
