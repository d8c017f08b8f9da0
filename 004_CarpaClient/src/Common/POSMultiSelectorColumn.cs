/*
 * Grid column editor for choosing stores, either by typing a code or name and pressing Enter, or
 * through the POSMultiSelector dialog. DoEnterPress looks the text up on the server and writes the
 * match into the current row. DoButtonClick sets ifMult and the dialog's parameters.
 * DoSelectorSelected then takes the dialog's SelectedItems and either overwrites the current row
 * or appends a row per store, so it relies on the click having run first. The column parameter
 * checksame=1 refuses stores already in the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using CarpaClient.Plug;
using CarpaServer.Vch.Proxy;
using Carpa.Collections;
using CarpaClient.Selector;

namespace CarpaClient.Common
{
    public class POSMultiSelectorColumn : BaseTypeSelector
    {
        /// <summary>
        /// Called after Enter has been handled in the edit; the page that uses the selector sets it.
        /// </summary>
        public SelectorAfterEnterPress AfterEnterPress { get; set; }

        /// <summary>
        /// Written by DoButtonClick and read by DoSelectorSelected; true means chosen stores are
        /// appended as new rows.
        /// </summary>
        private bool ifMult = false;//判断是否单选或多选
        private BillPublicServiceProxy _service = new BillPublicServiceProxy();

        public POSMultiSelectorColumn()
        {
            DefaultCacheSelectorPage = false;
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            if (string.IsNullOrEmpty(OwningEdit.Text)) return;

            // Text that has not changed is not looked up again; the event is only cancelled.
            if (OwningEdit.Text != "" && !OwningEdit.IsTextChanged)
            {
                e.Cancel = true;
            }
            else
            {
                // The lookup sends the typed text under the column's data field and as filter,
                // plus isdelete from the column parameters, or -1 when absent.
                IHashObject column_params = XWSelectorEdit.ParseParams(OwningColumn.Params);
                IHashObject param = new HashObject();
                param[OwningColumn.DataField] = OwningEdit.Text;//posid,posname
                param["isdelete"] = column_params.GetValue<int>("isdelete", -1);
                param["filter"] = OwningEdit.Text;//filter,posid/posname
                IHashObject dataHashObject = _service.GetPosIdentity(param);
                // When no store matches, focus stays in the edit and the event is cancelled after
                // the alert.
                if (dataHashObject == null) 
                {
                    UIUtils.CheckAlert(true, "系统没有该门店！");
                    e.FocusNext = false;
                    e.Cancel = true;
                    return;
                }
                else if (dataHashObject.ContainsKey("identity"))
                {
                    // A result holding an identity key ends the handler without changing the row
                    // or the event.
                    return;
                }
                IHashObject selected_data = OwningGrid.SelectedRowData;
                if (selected_data == null)
                {
                    selected_data = new HashObject();
                }
                // With checksame=1, a store whose posid is already in any grid row is refused with
                // a message, and focus stays in the edit.
                if (column_params.GetValue<int>("checksame", 0) == 1)//checksame=1指不能修改
                {
                    IList result = OwningGrid.SaveData();
                    foreach (IHashObject hashselect in result)
                    {
                        if (hashselect.GetValue<string>("posid", "") == dataHashObject.GetValue<string>("posid", ""))
                        {
                            MessageBox.Show("该基本信息已被设置，不能重复选择！");
                            e.FocusNext = false;
                            e.Cancel = true;
                            return;
                        }
                    }
                }
                // Only after all checks pass is the row changed; then the page's AfterEnterPress
                // callback runs and focus moves on.
                OwningGrid.ModifySelectedRowData(dataHashObject);//修改表格此条信息                    
                if (AfterEnterPress != null)
                    AfterEnterPress(OwningEdit, e, dataHashObject);
                e.Cancel = true;
                e.FocusNext = true;
            }
        }

        protected override void DoButtonClick()
        {
            XWSelectorEdit edit = OwningEdit;
            ifMult = true;
            string text = string.Empty;
            // Typed text is used as the search only when Enter was pressed on changed text;
            // otherwise the dialog opens with an empty filter.
            if (edit.IsEnterPressed && edit.IsTextChanged)
            {
                text = edit.Text;             
            }
            else
            {
                text = "";                
            }
            IHashObject select_data = OwningGrid.SelectedRowData;
            if (select_data == null)
            {
                select_data = new HashObject();
            }
            // Single mode is chosen when the current row already has a posid and either there is
            // search text or Enter was not pressed. For example, clicking on a filled row without
            // Enter replaces that row, while clicking on an empty row appends rows.
            if (select_data.GetValue<string>("posid") != "" &&  select_data.GetValue<string>("posid") != null && (text != "" ||( text == "" && !edit.IsEnterPressed)))
            {
                ifMult = false;
            }
            IHashObject column_params = XWSelectorEdit.ParseParams(OwningColumn.Params);
            // 设置参数:ifmult=1代表是多选门店信息，=0代表是单选门店信息
            IHashObject selector_page_params = new HashObject();
            selector_page_params["ifmult"] = ifMult == true ? 1 : 0;
            // The search text is sent as filter, the key POSMultiSelectorAction.Initialize reads,
            // and also under the display or data field name.
            selector_page_params["datafield"] = OwningEdit.DisplayField ?? OwningEdit.DataField;
            selector_page_params["filter"] = text;
            selector_page_params[OwningEdit.DisplayField ?? OwningEdit.DataField] = text;
            

            // 把参数数据添加到选择器参数集中
            selector_page_params.CopyTo(edit.SelectorPageParams);
            // 设置选择器页面
            edit.SelectorPage = RequirePageName();
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            IList items = (e.Form.Action as POSMultiSelectorAction).SelectedItems;
            IHashObject column_params = XWSelectorEdit.ParseParams(OwningColumn.Params);

            IHashObject select_data = OwningGrid.SelectedRowData;
            if (select_data == null)
            {
                select_data = new HashObject();
            }
            IHashObject data = select_data.Clone(true);
            //判断是否有重复选据，如果有不重复只能选择新的基本信息
            if (column_params.GetValue<int>("checksame", 0) == 1)//checksame=1指不能修改
            {
                IList result = OwningGrid.SaveData();

                // Every grid row is compared with every chosen store, and one posid match refuses
                // the whole selection.
                foreach (IHashObject hashselect in result)

                    foreach (IHashObject hashitem in items)
                    {
                        IHashObject hash_item = hashitem.Clone(true);
                        if (hashselect.GetValue<string>("posid", "") == hash_item.GetValue<string>("posid", ""))
                        {
                            MessageBox.Show("该基本信息已被设置，不能重复选择！");
                            return null;
                        }
                    }
            }

            foreach (IHashObject hashitem in items)
            {
                IHashObject hash_item = hashitem.Clone(true);

                if (ifMult == false)
                {
                    OwningGrid.ModifySelectedRowData(hash_item);
                }
                else
                {
                    // 添加列表数据之前，先确定当前行是否为新增加的行，如果不是则新增一行
                    try
                    {
                        // CheckCanAppend runs before each append; an exception from it propagates
                        // and stops the remaining stores from being added.
                        OwningGrid.CheckCanAppend();
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    OwningGrid.AppendRowData(hash_item);
                }
            }
            return null;
        }
        public override string RequirePageName()
        {
            return "~/Common/POSMultiSelector.gaml";
        }
    }
}
