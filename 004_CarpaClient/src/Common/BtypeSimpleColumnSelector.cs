using Carpa.Collections;
using Galbenia.Windows.Controls;
namespace CarpaClient.Common
{
    /// <summary>
    /// Business partner picker inside a grid column (App's btypesimplecolumn), as
    /// DTypeSimpleColumnSelector is for departments: the choice goes to the selected row.
    /// </summary>
    public class BtypeSimpleColumnSelector : BTypeSelector
    {
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            action = e.Form.Action;
            var ret = RequireData();
            IHashObject row = OwningEdit.Selector.OwningGrid.SelectedRowData;
            if (row != null && ret != null)
            {
                row["btypeid"] = ret["typeid"];
                row["bfullname"] = ret["fullname"];
                OwningEdit.Selector.OwningGrid.ModifyRowData(OwningGrid.SelectedRowIndex, row, true);
                return ret;
            }
            return null;
        }
    }
}
