/*
 * Lets an edit box and its grid pick an item through a search page and write the picked item back.
 * Pressing Enter takes the same path as the button: the edit's current text is passed as the
 * page's filter, and then the page is set on the edit. When the page reports a selection, the
 * returned row is turned into one data map. That map is keyed by the edit's data and display
 * fields, plus erp_usercode and erp_fullname. It is written into the edit and into the grid's
 * selected row, or into a new row if none is selected.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using System.Collections.Generic;

namespace CarpaClient.Common
{
    public class AcItemsColumnSelector : XWSelector
    {
        public virtual string RequirePageName()
        {
            return "~/Common/SearchAcItemsGridSelector.gaml";
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            DoButtonClick();
        }

        protected override void DoButtonClick()
        {
            XWSelectorEdit edit = OwningEdit;
            IHashObject selectRow = OwningGrid.SelectedRowData;

            // The filter parameter is stored before SelectorPage is assigned, so it is already in
            // SelectorPageParams when the page is set.
            edit.SelectorPageParams["filter"] = edit.Text;
            edit.SelectorPage = RequirePageName();
        }

        /// <summary>
        /// Maps the chosen row's typeid to the edit's data field and its fullname to both the
        /// display field and erp_fullname, and copies usercode into erp_usercode. Null is always
        /// returned.
        /// </summary>
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            SearchAcItemsGridSelectorAction action = e.Form.Action as SearchAcItemsGridSelectorAction;
            IHashObject returnValue = action.ReturnValue;

            IHashObject data = new HashObject();
            data[OwningEdit.DataField] = returnValue["typeid"];
            data[OwningEdit.DisplayField] = returnValue["fullname"];
            data["erp_usercode"] = returnValue["usercode"];
            data["erp_fullname"] = returnValue["fullname"];

            if (OwningEdit != null)
                TakeData(OwningEdit, data);

            if (OwningGrid != null)
                TakeData(OwningGrid, data);

            return null;
        }

        /// <summary>
        /// With no selected row, the grid must allow appending, and any exception from
        /// CheckCanAppend is rethrown unchanged before the map is added as a new row. Otherwise the
        /// map's keys are copied over the selected row, and the whole row is written back at its
        /// index.
        /// </summary>
        protected void TakeData(DataGrid grid, IHashObject data)
        {
            int rowIndex = grid.SelectedRowIndex;
            IHashObject row = grid.SelectedRowData;
            // 新行
            if (row == null)
            {
                try
                {
                    grid.CheckCanAppend();
                }
                catch (Exception)
                {
                    throw;
                }
                OwningGrid.AppendRowData(data);
            }
            // 已存在行
            else
            {
                data.CopyTo(row);
                OwningGrid.ModifyRowData(rowIndex, row, true);
            }
        }

        /// <summary>
        /// The value and text are set both on the form's data controller and on the edit itself.
        /// The edit's Text becomes null when the display value is not a string.
        /// </summary>
        protected void TakeData(XWSelectorEdit edit, IHashObject data)
        {
            object value = data[edit.DataField];
            object text = data[edit.DisplayField];
            edit.Form.DataController.SetValue(edit.DataField, value);
            edit.Form.DataController.SetValue(edit.DisplayField, text);

            edit.Text = text as string;
            edit.Value = value;
        }
    }
}
