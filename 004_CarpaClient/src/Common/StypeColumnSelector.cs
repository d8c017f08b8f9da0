/*
 * Report selector where pressing Enter opens the popup in the same way as clicking the button.
 * When a row is chosen in the tree page, parent rows (sonnum above zero) are rejected. The row's
 * typeid and fullname are then mapped onto the edit's data and display fields. The resulting
 * record is written to the edit, the owning grid, or both, through two TakeData overloads.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Vch ;
using Galbenia.Windows.Controls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
namespace CarpaClient.Common
{
    public class StypeColumnSelector : ReportSelector
    {
        public override IHashObject RequireData()
        {
            return null;
        }
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            // Enter runs the button-click logic instead of a direct lookup.
            base.DoButtonClick();
            return;
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            SearchOneTreeSingleAction sourceForm = (e.Form.Action) as SearchOneTreeSingleAction;
            // The selected row is read from the popup page's own grid.
            IHashObject rowData = (sourceForm.Form.grid as DataGrid).SelectedRowData;
            // Reports the "parent level may not be selected" error for rows that have child nodes.
            UIUtils.CheckError(rowData.GetValue<int>("sonnum") > 0, "不允许选择父级");
            HashObject rd = new HashObject();
            rd[this.OwningEdit.DataField] = rowData["typeid"];
            rd[this.OwningEdit.DisplayField] = rowData["fullname"];

            // When both an edit and a grid exist, both receive the record.
            if (this.OwningEdit != null) TakeData(this.OwningEdit, rd);
            if (this.OwningGrid != null) TakeData(this.OwningGrid as DataGrid, rd);
            return null;
        }

        /// <summary>
        /// Walks backwards so RemoveAt does not shift entries that are still to be checked; an
        /// entry is dropped only when both usercode and fullname are empty.
        /// </summary>
        private void DeleteNullItem(System.Collections.IList list)
        {
            for (int i = list.Count - 1; i >= 0; i--)
            {
                string empty = ((IHashObject)list[i]).GetValue<string>("usercode", string.Empty);
                string namevalue = ((IHashObject)list[i]).GetValue<string>("fullname", string.Empty);
                if (string.IsNullOrEmpty(empty) && string.IsNullOrEmpty(namevalue))
                {
                    list.RemoveAt(i);
                }
            }
        }

        protected void TakeData(DataGrid grid, IHashObject data)
        {

            // The index is captured first so that ModifyRowData updates exactly the row that was
            // selected.
            int Index = grid.SelectedRowIndex;
            IHashObject rowData = grid.SelectedRowData;
            //如果在空行模式下
            if (rowData == null)
            {
                try
                {
                    grid.CheckCanAppend();
                }
                catch (Exception ex)
                {
                    throw;
                }
                (this.OwningGrid as DataGrid).AppendRowData(data);
            }
            else
            {
                // Copies the new fields into the existing row, so its other columns keep their
                // values.
                data.CopyTo(rowData);
                (this.OwningGrid as DataGrid).ModifyRowData(Index, rowData, true);
                
            }
        }

        protected void TakeData(XWSelectorEdit edit, IHashObject data)
        {
            // The form's data controller receives both fields, then the edit's text and value are
            // updated to match.
            object value = data[edit.DataField];
            object algName = data[edit.DisplayField];
            edit.Form.DataController.SetValue(edit.DataField, value);
            edit.Form.DataController.SetValue(edit.DisplayField, algName);
            edit.Text = algName as string;
            edit.Value = value;

        }

    }
}
