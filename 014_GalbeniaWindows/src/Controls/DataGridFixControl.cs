namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Row access of a grid given as any control: the grid's own methods when it is one.
    /// </summary>
    public static class DataGridFixControl
    {
        public static Carpa.Collections.IHashObject FindRowData(object grid, int rowIndex)
        {
            DataGrid dataGrid = grid as DataGrid;
            return dataGrid == null ? null : dataGrid.FindRowData(rowIndex);
        }

        public static void ModifyRowData(object grid, int rowIndex, object rowData)
        {
            ModifyRowData(grid, rowIndex, rowData, false);
        }

        public static void ModifyRowData(object grid, int rowIndex, object rowData, bool raiseChange)
        {
            DataGrid dataGrid = grid as DataGrid;
            if (dataGrid != null) dataGrid.ModifyRowData(rowIndex, rowData, raiseChange);
        }

        public static void AppendRowData(object grid, object rowData)
        {
            DataGrid dataGrid = grid as DataGrid;
            if (dataGrid != null) dataGrid.AppendRowData(rowData);
        }
    }
}
