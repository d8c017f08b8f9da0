/*
 * Column variant of the DTypeSelector picker. A pick is copied into the selected grid row's
 * dtypeid and dfullname fields; when no row is selected, the pick is ignored and the method
 * returns null.
 */
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
namespace CarpaClient.Common
{
    public class DTypeSimpleColumnSelector : DTypeSelector
    {
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            // RequireData casts action, so action is taken from the page's form first.
            action = e.Form.Action;
            var ret = RequireData();
            IHashObject row = OwningEdit.Selector.OwningGrid.SelectedRowData;
            if (row != null)
            {
                row["dtypeid"] = ret["typeid"];
                row["dfullname"] = ret["fullname"];
                OwningEdit.Selector.OwningGrid.ModifyRowData(OwningGrid.SelectedRowIndex, row, true);
                return ret;
            }
            return null;
        }
    }
}
