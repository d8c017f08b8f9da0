using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch
{
    /// <summary>
    /// The members of ClientBillUtils that the report and stock pages call on their selector
    /// columns.
    /// </summary>
    public static partial class ClientBillUtils
    {
        /// <summary>
        /// The row a selector column's mode is set for: the selected row of its grid (null for none,
        /// which the callers read as empty ids).
        /// </summary>
        public static IHashObject GetRowFoTcMode(Column column)
        {
            return column.OwningGrid == null ? null : column.OwningGrid.SelectedRowData;
        }
    }
}
