/*
 * Provides a grid column editor that picks stype records, either by typing a code or by opening
 * the StypeMultiSelector page. Enter looks the typed text up through BillPublicServiceProxy and
 * writes the found record into the current row. The button path decides whether picks may append
 * several rows or only replace the current one, stores that choice in ifMult and passes it with
 * the filter text to the page. DoSelectorSelected then reads the picker's SelectedItems and uses
 * the same ifMult to replace or append rows. Both paths refuse records whose typeid is already in
 * the grid when the column's checksame parameter is 1.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Vch.Proxy;
using CarpaServer.WMS.BaseSetting.Proxy;
using Galbenia.Windows.Common;

using System.Windows.Controls.Primitives;
using CarpaClient.Selector;

namespace CarpaClient.Common {
    /// <summary>
    /// BaseTypeSelector类型选择器的实现
    /// </summary>
    /// <remarks>
    /// <para>
    /// 将一个BaseTypeSelector与XWSelectorEdit相关联，可以构成一个BaseTypeSelector类型编辑器。
    /// 然后再将该BaseTypeSelector类型编辑器关联到DataGrid的一个列(XWSelectorColumn)上，
    /// 就形成了BaseTypeSelector类型的列编辑控件。
    /// </para>
    /// <para>
    /// BaseTypeSelector类型编辑器支持生成三种类型的编辑框控件：
    /// 正常的完整输入形式(只读按钮形式,整体对象输入型)、
    /// 编码输入、
    /// 简码输入。
    /// </para>
    /// </remarks>
    public class StypeMultiSelectorColumn : BaseTypeSelector
    {
        /// <summary>
        /// Called after Enter has been handled in the edit; the page that uses the selector sets it.
        /// </summary>
        public SelectorAfterEnterPress AfterEnterPress { get; set; }

        /// <summary>
        /// Set by DoButtonClick and read later by DoSelectorSelected: true appends picked items as
        /// new rows, false overwrites the selected row.
        /// </summary>
        private bool ifMult = false;
        BillPublicServiceProxy _service = new BillPublicServiceProxy();
        public StypeMultiSelectorColumn()
        {
            this.DefaultCacheSelectorPage = false;
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            //空就不处理了
            if (string.IsNullOrEmpty(OwningEdit.Text))
                return;

            // Text that has not changed is not looked up again. Cancelling keeps the popup from
            // opening and leaves the row as it is.
            if (OwningEdit.Text != "" && !OwningEdit.IsTextChanged)
            {
                e.Cancel = true;
                return;
            }
            var _params = XWSelectorEdit.ParseParams(OwningColumn.Params);
            var p = new HashObject();
            p[OwningColumn.DataField] = OwningEdit.Text;
            p["isdelete"] = _params.GetValue<int>("isdelete", -1);
            p["filter"] = OwningEdit.Text;
            // The text is sent both under the column's data field and as filter, together with
            // isdelete from the column parameters (-1 when absent).
            var iden = _service.GetStypeIdentity(p);
            //进行一次编码或助记码的搜索
            if (iden == null)
            {
                // A null result stops here: the user is alerted, focus stays in the cell and Enter
                // is cancelled.
                Galbenia.Windows.Common.UIUtils.CheckAlert(true, "系统没有该分支机构！");
                e.FocusNext = false;
                e.Cancel = true;
                return;
            }
            // When the result has an identity key, the method returns without cancelling. Enter's
            // default handling then goes on and nothing is written to the row.
            if (iden.ContainsKey("identity")) //都没查到
                return;


            var oldData = OwningGrid.SelectedRowData;
            if (oldData == null)
            {
                oldData = new HashObject();
            }
            // With checksame 1, every row the grid saves is compared by typeid with the found
            // record. A match shows a message and stops before the row changes.
            var enableSameBaseInfo = _params.GetValue<int>("checksame", 0);
            if (enableSameBaseInfo == 1)
            {
                //存储所有数据
                var billItemLists = OwningGrid.SaveData();
                foreach (IHashObject billItems in billItemLists)
                {
                    if (billItems.GetValue<string>("typeid", "") == iden.GetValue<string>("typeid", ""))
                    {
                        MessageBox.Show("该基本信息已被设置，不能重复选择！");
                        e.FocusNext = false;
                        e.Cancel = true;
                        return;
                    }
                }
            }
            // The found record is written into the selected row. Only after that does the page's
            // AfterEnterPress callback, if set, receive the edit, the event and the record.
            OwningGrid.ModifySelectedRowData(iden);

            if (AfterEnterPress != null)
                AfterEnterPress(OwningEdit, e, iden);
            //屏蔽弹出框
            e.Cancel = true;
            // Cancelling here suppresses the popup, and focus moves on to the next cell.
            e.FocusNext = true;

        }

        protected override void DoButtonClick() {
            var edit = OwningEdit;
            ifMult = true;
            string condx = string.Empty;
            // Only text that was changed and confirmed with Enter is carried to the picker as a
            // filter; otherwise the picker opens unfiltered.
            if (OwningEdit.IsEnterPressed && OwningEdit.IsTextChanged) {
                condx = edit.Text;//如果进入了EnterPress（此是编辑框中输入回车)，又没无输入数据
            }
            else {
                condx = "";
            }
            var edata = OwningGrid.SelectedRowData;
            if (edata == null) {
                edata = new HashObject();
            }
            var data = edata;
            // Replace mode is chosen when the selected row already has a typeid and either a
            // filter was carried or Enter was not pressed. For example, clicking the button on a
            // filled row without Enter gives condx "" and ifMult false, so the pick replaces that
            // row. On a row without a typeid, ifMult stays true and picks are appended.
            if (data.GetValue<string>("typeid") != "" && data.GetValue<string>("typeid") != null && (condx != "" || (condx == "" && !OwningEdit.IsEnterPressed))) {
                ifMult = false;
            }
            var _params = XWSelectorEdit.ParseParams(OwningColumn.Params);
            HashObject _newParams = new HashObject();
            // These values become the picker's PageParams: filter prefills its filter box, and
            // isonlyson decides whether parent rows can be ticked.
            _newParams["ifmult"] = (ifMult ? 1 : 0);
            _newParams["datafield"] = (OwningEdit.DisplayField ?? OwningEdit.DataField);
            _newParams["filter"] = condx;
            _newParams["isonlyson"] = _params.GetValue<int>("isonlyson", 0);
            _newParams[OwningEdit.DisplayField ?? OwningEdit.DataField] = condx;
            // The parameters are copied into the edit's SelectorPageParams before SelectorPage is
            // set to the picker page.
            _newParams.CopyTo(edit.SelectorPageParams);
            edit.SelectorPage = RequirePageName();

        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e) {

            // SelectedItems is the list the picker's action stored when the user confirmed.
            var selectedItems = ((e.Form.Action as StypeMultiSelectorAction)).SelectedItems;
            var _params = XWSelectorEdit.ParseParams(OwningColumn.Params);
            var oldDatas = OwningGrid.SelectedRowData;
            if (oldDatas == null) {
                oldDatas = new HashObject();
            }
            var oldData = oldDatas.Clone(true);
            var enableSameBaseInfo = _params.GetValue<int>("checksame", 0);
            // The duplicate check compares every saved grid row with every picked item before
            // anything is written, so one clash rejects the whole selection.
            if (enableSameBaseInfo == 1) {
                var billItemLists = OwningGrid.SaveData();
                foreach (IHashObject billItems in billItemLists) {
                    foreach (var vItem in selectedItems) {
                        var itemData = (IHashObject)vItem;
                        var iden = itemData.Clone(true);//以防只读数据被修改
                        if (billItems.GetValue<string>("typeid", "") == iden.GetValue<string>("typeid", "")) {
                            MessageBox.Show("该基本信息已被设置，不能重复选择！");
                            return null;
                        }
                    }
                }
            }


            foreach (var vItem in selectedItems) {
                var itemData = (IHashObject)vItem;
                var iden = itemData.Clone(true);//以防只读数据被修改
                // In replace mode each item overwrites the same selected row, so with several
                // picks the last one remains.
                if (ifMult == false) {
                    OwningGrid.ModifySelectedRowData(iden);
                }
                else {
                    try {
                        // CheckCanAppend runs before every append. Any exception it raises
                        // propagates and stops the remaining items.
                        OwningGrid.CheckCanAppend();
                    }
                    catch (Exception) {
                        throw;
                    }
                    OwningGrid.AppendRowData(iden);
                }
            }
            // Rows are changed directly on the grid, and null is returned on every path.
            return null;
        }

        public override string RequirePageName() {
            return "~/Common/StypeMultiSelector.gaml";
        }
    }
}
