/*
 * Base selector for picking an operator. On a button click it copies the containAdmin and
 * singleSelect options from the owning edit's Params string into the selector page parameters, and
 * it points the edit at the page named by RequirePageName. When a row is chosen it reads typeid
 * and fullname from the selection form. It then writes them into the owning edit or, when used
 * inside a grid, into the selected row. Subclasses must supply RequireData and may override
 * RequirePageName.
 */
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;

namespace CarpaClient.Common
{
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Gaml;

    /// <summary>
    /// <OperatorSelector>
    /// </summary>
    public abstract class OperatorSelector : XWSelector
    {
        /// <summary>
        /// <OperatorSelector>
        /// </summary>
        protected PageAction action;

        /// <summary>
        /// <OperatorSelector>
        /// </summary>
        public abstract IHashObject RequireData();


        /// <summary>
        /// <OperatorSelector>
        /// </summary>
        protected override void DoButtonClick()
        {
            XWSelectorEdit edit = OwningEdit;
            var params1 = XWSelectorEdit.ParseParams(edit.Params);
            // A missing containAdmin becomes "0" and a missing singleSelect becomes an empty
            // string, so the selector page always receives both keys.
            edit.SelectorPageParams["containAdmin"] = !params1.ContainsKey("containAdmin") ? "0" : params1["containAdmin"].ToString();
            edit.SelectorPageParams["singleSelect"] = !params1.ContainsKey("singleSelect") ? "" : params1["singleSelect"].ToString();
            edit.SelectorPage = RequirePageName();
        }

        /// <summary>
        /// <OperatorSelector>
        /// </summary>
        public virtual string RequirePageName()
        {
            return "~/Auditing/OperatorSelector.gaml";
        }

        /// <summary>
        /// <OperatorSelector>
        /// </summary>
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            IHashObject result = e.Form.SaveData();
            string empid = (result["typeid"]).ToString();
            string empname = (result["fullname"]).ToString();
            // A null OwningGrid means the selector sits in a standalone edit, so the result goes
            // to the edit's display field, text and value instead of a grid row.
            XWGrid grid = OwningGrid;

            if (grid == null)
            {
                XWSelectorEdit edit = OwningEdit;
                edit.Form.DataController.SetValue(edit.DisplayField, empname);
                edit.Text = empname;
                edit.Value = empid;
            }
            else
            {
                XWSelectorColumn column = OwningColumn;
                // With no selected row a fresh row is created; ModifySelectedRowData then applies
                // the id and name to it.
                IHashObject currentRow = grid.SelectedRowData ?? grid.CreateRowData();
                currentRow[column.DataField] = empid;
                currentRow[column.DisplayField] = empname;
                grid.ModifySelectedRowData(currentRow);
            }
            return result;
        }
    }
}
