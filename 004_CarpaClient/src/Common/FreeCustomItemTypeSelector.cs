/*
 * Opens a search page for choosing a value of a free custom item, seeded from the grid's selected
 * row, and writes the choice back. Enter and the button share one path. The row's
 * erp_customitemid, erp_customitemfrom and erp_customitemname go into the page parameters along
 * with the edit's text as fullnamevalue, and then the page is set. On selection, the page action's
 * resultData supplies typeid and fullname for the edit's data and display fields. These are
 * written to the edit and to the grid's current row, or to a new row if none is selected.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using System.Collections.Generic;

namespace CarpaClient.Common
{
    public class FreeCustomItemTypeSelector : XWSelector
    {
        public virtual string RequirePageName()
        {
            return "~/Common/SearchPTypeFreeCustomItem.gaml";
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            DoButtonClick();
        }

        protected override void DoButtonClick()
        {
            XWSelectorEdit edit = OwningEdit;
            // A selected row is needed here, because three of its fields are read into the page
            // parameters below.
            IHashObject selectRow = OwningGrid.SelectedRowData;

            edit.SelectorPageParams["customitemid"] = selectRow["erp_customitemid"];
            edit.SelectorPageParams["customitemfrom"] = selectRow["erp_customitemfrom"];
            edit.SelectorPageParams["customitemname"] = selectRow["erp_customitemname"];

            edit.SelectorPageParams["fullnamevalue"] = edit.Text;
            edit.SelectorPage = RequirePageName();
        }

        /// <summary>
        /// Only typeid and fullname are carried back, under the edit's DataField and DisplayField
        /// names. Null is always returned.
        /// </summary>
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            SearchPTypeFreeCustomItemAction action = e.Form.Action as SearchPTypeFreeCustomItemAction;
            IHashObject returnValue = action.resultData;

            IHashObject data = new HashObject();
            data[OwningEdit.DataField] = returnValue["typeid"];
            data[OwningEdit.DisplayField] = returnValue["fullname"];

            if (OwningEdit != null)
                TakeData(OwningEdit, data);

            if (OwningGrid != null)
                TakeData(OwningGrid, data);

            return null;
        }

        /// <summary>
        /// An empty selection means appending: CheckCanAppend must pass, and its exception is
        /// rethrown as is. Otherwise the two values overwrite the matching keys of the selected
        /// row, which is then modified in place at its index.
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
        /// Both values go to the form's data controller and to the edit, and Text is null when the
        /// display value is not a string.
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
