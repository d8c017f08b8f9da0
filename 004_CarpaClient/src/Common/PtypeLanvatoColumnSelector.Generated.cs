/*
 * Provides a grid-column selector for product brands and the action behind a layered grid for
 * picking assist-item details. In the brand selector, pressing Enter looks up the typed text
 * through the service and writes the match into the grid's selected row. The button opens the
 * search page, passing the same form values. DoSelectorSelected copies each row returned by that
 * page into the selected row. In both paths the optional SetSelectedRowData hook can adjust a row
 * before it is copied. In the detail grid, rows with children (sonnum above 0) lead to the next
 * layer, and leaf rows confirm the selection.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using System.Collections;
using System.Collections.Generic;

using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaServer;

using CarpaClient.Common;

namespace CarpaClient.Common
{
    /// <summary>
    /// 商品品牌选择器
    /// </summary>
    [GamlXmlNode("T c-user:PtypeLanvatoColumnSelector")]
    public class PtypeLanvatoColumnSelector : BaseTypeSelector
    {
        /// <summary>
        /// Set to true on each button click and to false when the row already has a typeid and
        /// there is a filter or Enter was pressed. It is sent to the page as "ifmult" with the
        /// value 1 or 0.
        /// </summary>
        private bool ifMult;
        /// <summary>
        /// Receives the found row by ref together with the current row before the copy, so it can
        /// change or replace what gets written.
        /// </summary>
        private SetSelectedRowData _setSelectedRowData;
        public SetSelectedRowData SetSelectedRowData
        {
            get { return _setSelectedRowData; }
            set { _setSelectedRowData = value; }
        }

        /// <summary>
        /// This proxy is used only by the Enter lookup.
        /// </summary>
        private CarpaServer.Vch.Proxy.BillPublicServiceProxy _service = new CarpaServer.Vch.Proxy.BillPublicServiceProxy();

        /// <summary>
        ///构造
        /// </summary>
        public PtypeLanvatoColumnSelector()
        {
            base.DefaultCacheSelectorPage = false;
        }
        /// <summary>
        /// 重写父类的按回车验证方法
        /// </summary>
        protected override void DoEnterPress(Galbenia.Windows.Controls.EnterPressEventArgs e)
        {
            // With empty text the handler returns without setting Cancel.
            if(string.IsNullOrEmpty(OwningEdit.Text))
                return;
            // If the text has not changed, no lookup runs and the Enter press is cancelled.
            if (OwningEdit.Text != "" && !OwningEdit.IsTextChanged)
            {
                e.Cancel = true;
                return;
            }
            IHashObject pageParam = new HashObject();
            IHashObject selectedRowData = OwningGrid.SelectedRowData;
            // Each form value falls back to "" when the form has no control with that name, so the
            // lookup still runs on forms that lack it.
            pageParam["stypeid"] =
                OwningEdit.Form.FindControl<XWSelectorEdit>(
                    "Subsite") != null
                    ? OwningEdit.Form.FindControl<XWSelectorEdit>(
                        "Subsite").Value
                    : "";
            pageParam["btypeid"] =
                OwningEdit.Form.FindControl<XWSelectorEdit>(
                    "Denominated") != null
                    ? OwningEdit.Form.FindControl<XWSelectorEdit>(
                        "Denominated").Value
                    : "";
            string typeid = selectedRowData != null ? selectedRowData.GetValue<string>("typeid", "") : "";
            pageParam["cid"] =
                OwningEdit.Form.FindControl<DropDownEdit>(
                    "Currency") != null
                    ? OwningEdit.Form.FindControl<DropDownEdit>(
                        "Currency").Value
                    : "";

            pageParam["filter"] = OwningEdit.Text.Trim();
            // When this call returns null no brand matched, so an alert is shown and focus stays
            // in the cell.
            IHashObject returnParam = _service.GetLanvatoTypeIdentity(pageParam);
            if (returnParam == null)
            {
                UIUtils.CheckAlert(true, "系统没有该商品品牌！");
                e.FocusNext = false;
                e.Cancel = true;
                return;
            }
            else//如果查找到，写入当前选中行
            {
                // A result that contains the "identity" key ends the handler without writing the
                // row.
                if (returnParam.ContainsKey("identity"))
                    return;
                IHashObject currentRowData = OwningGrid.SelectedRowData;
                // Without a selected row, a new object is filled and passed to
                // ModifySelectedRowData instead.
                if (currentRowData == null)
                {
                    currentRowData = new HashObject();
                }

                if (SetSelectedRowData != null) SetSelectedRowData(ref returnParam, currentRowData);

                // Returned keys overwrite same-named keys in the row, and other keys in the row
                // are kept.
                returnParam.CopyTo(currentRowData);
                OwningGrid.ModifySelectedRowData(currentRowData);
                //触发按回车事件
                if (AfterEnterPress != null) AfterEnterPress(OwningEdit, e, currentRowData);
                // The Enter press is handled here, and focus moves to the next cell.
                e.Cancel = true;
                e.FocusNext = true;
            }
        }

        protected override void DoButtonClick()
        {
            SelectorEdit edit = OwningEdit;
            ifMult = true;
            string filter = string.Empty;

            // Typed text is used as the filter only when Enter was pressed and the text changed.
            // Otherwise the search page opens with an empty filter.
            if (edit.IsEnterPressed && edit.IsTextChanged)
            {
                filter = edit.Text;
            }
            else
            {
                filter = "";
            }
            IHashObject currentRowData = OwningGrid.SelectedRowData;
            if (currentRowData == null)
            {
                currentRowData = new HashObject();
            }
            IHashObject paraSelectedRowData = currentRowData;
            // Example: with typeid "123" and filter "ab", ifmult is 0. With typeid "123", filter
            // "" and no Enter press, ifmult is 1. With typeid "", ifmult is always 1.
            if ((paraSelectedRowData.GetValue<string>("typeid") != "" &&
                paraSelectedRowData.GetValue<string>("typeid") != null && 
                (filter != "" || (filter == "" && edit.IsEnterPressed))))
            {
                ifMult = false;
            }
            IHashObject pageParams = new HashObject();
            pageParams["ifmult"] = ifMult ? 1 : 0;
            pageParams["datafield"] = OwningEdit.DisplayField ?? OwningEdit.DataField;
            pageParams["filter"] = filter;
            // The filter is also stored under the column's display field name, or its data field
            // name when there is no display field.
            pageParams[OwningEdit.DisplayField ?? OwningEdit.DataField] = filter;
            IHashObject selectedRowData = OwningGrid.SelectedRowData;
            pageParams["stypeid"] =
                OwningEdit.Form.FindControl<XWSelectorEdit>(
                    "Subsite") != null
                    ? OwningEdit.Form.FindControl<XWSelectorEdit>(
                        "Subsite").Value
                    : "";
            pageParams["btypeid"] =
                OwningEdit.Form.FindControl<XWSelectorEdit>(
                    "Denominated") != null
                    ? OwningEdit.Form.FindControl<XWSelectorEdit>(
                        "Denominated").Value
                    : "";
            string typeid = selectedRowData != null ? selectedRowData.GetValue<string>("typeid", "") : "";
            pageParams["cid"] =
                OwningEdit.Form.FindControl<DropDownEdit>(
                    "Currency") != null
                    ? OwningEdit.Form.FindControl<DropDownEdit>(
                        "Currency").Value
                    : "";
            // The parameters are copied into SelectorPageParams before SelectorPage is assigned.
            pageParams.CopyTo(edit.SelectorPageParams);
            edit.SelectorPage = RequirePageName();
        }

        /// <summary>
        /// 处理选择商品品牌返回的结果
        /// </summary>
        protected override Object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            // Assumes the selector page's action is PtypeLanvatoSearchAction; a different page
            // gives a null reference here.
            IList rowDataList = (e.Form.Action as PtypeLanvatoSearchAction).ReturnRowDataList;

            IHashObject selectorParams = XWSelectorEdit.ParseParams(OwningColumn.Params);
            // Every returned row is written into the same selected row, so with several rows the
            // later ones overwrite keys set by earlier ones.
            foreach (IHashObject rowData in rowDataList)
            {
                // The hook and the copy work on a clone rather than on the list entry itself.
                IHashObject tempRowData = rowData.Clone(true);
                IHashObject selectedRowData = OwningGrid.SelectedRowData;
                if (selectedRowData == null)
                {
                    selectedRowData = new HashObject();
                }
                IHashObject paraSelectedRowData = selectedRowData;
                if (SetSelectedRowData != null) SetSelectedRowData(ref tempRowData, paraSelectedRowData);

                tempRowData.CopyTo(paraSelectedRowData);
                OwningGrid.ModifySelectedRowData(paraSelectedRowData);
            }

            // The rows have already been written here, so the method returns null.
            return null;
        }

        public override string RequirePageName()
        {
            return "~/Common/PtypeLanvatoSearch.gaml";
        }

    }

    /// <summary>
    /// <c-user:AssistItemsDetailSelectorGrid> 辅助核算明细选择器表格查询
    /// </summary>
    [GamlXmlNode("T c-user:AssistItemsDetailSelectorGrid")]
    public class AssistItemsDetailSelectorGridAction : PageAction<AssistItemsDetailSelectorGridForm, CarpaServer.Common.Proxy.AssistItemsDetailSelectorGridServiceProxy>
    {
        /// <summary>
        /// Set by doOK from the grid selection and read through ReturnRowData.
        /// </summary>
        private IHashObject returnRowData;

        /// <summary>
        /// 选择器返回行
        /// </summary>
        public IHashObject ReturnRowData
        {
            get { return returnRowData; }
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public void doOK(Object sender, EventArgs e)
        {
            returnRowData = Form.grid.SelectedRowData;
            // Shows the prompt when no row is selected.
            UIUtils.CheckError(returnRowData == null, "请先选择辅助核算明细！");
            // When the "ascids" parameter is 4, a row with typeid "00002" neither opens a layer
            // nor closes the form, though returnRowData stays set.
            if (PageParams.GetValue<int>("ascids") == 4 && returnRowData.GetValue<string>("typeid") == "00002") return;
            // Rows with children open the next layer through btnNext, and leaf rows close the form
            // with OK.
            if (returnRowData.GetValue<int>("sonnum") > 0)
                Form.btnNext.DoClick();
            else
                Form.DoOk();
        }

        public void doEnterPress(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            // A parent row opens the next layer. A leaf row cancels the default Enter handling and
            // is confirmed through doOK.
            if (row.GetValue<int>("sonnum") != 0)
            {
                Form.btnNext.DoClick();
            }
            else
            {
                e.Cancel = true;
                doOK(sender, e);
            }
        }

        public void DoLayerChanging(object sender, XWGridLayerChangingEventArgs e)
        {
            // Only moves to a deeper layer are checked, and other layer changes pass unchanged.
            if (e.IsNext)
            {
                IHashObject row = Form.grid.SelectedRowData;
                // With no row or a leaf row, e.Cancel keeps whatever value it arrived with.
                if (row == null || row.GetValue<int>("sonnum") == 0) return;
                // A parent row already flagged "selected" cannot be entered, so the move is
                // refused with a message.
                if (!row.GetValue<bool>("selected"))
                {
                    e.Cancel = false;
                }
                else
                {
                    UIUtils.CheckError(true, "父节点已经被选中，不能进入！");
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// 处理行双击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">参数</param>
        internal void doRowDbClick(Object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            // A double click follows the same rule as Enter: a parent row goes down a layer and a
            // leaf row is confirmed.
            if (row.GetValue<int>("sonnum") != 0)
            {
                Form.btnNext.DoClick();
            }
            else
            {
                doOK(sender, e);
            }
        }

        /// <summary>
        /// 处理过滤事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">参数</param>
        internal void doFilter(Object sender, EventArgs e)
        {
            // The query text is stored in PageParams, and the pager reloads with all page
            // parameters.
            PageParams["query"] = Form.txtQuery.Text;
            Form.grid.Pager.RefreshPage(PageParams);
        }

        public AssistItemsDetailSelectorGridAction(AssistItemsDetailSelectorGridForm form)
            : base(form)
        {
        }

        public AssistItemsDetailSelectorGridAction()
            : base()
        {
        }

        protected override AssistItemsDetailSelectorGridForm CreateForm()
        {
            return GamlReader.LoadForm<AssistItemsDetailSelectorGridForm>("Common/AssistItemsDetailSelectorGrid.gaml");
        }
    }
}
