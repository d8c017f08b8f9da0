using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

namespace CarpaClient.AC
{
    /// <summary>
    /// Puts back the column widths of a form's grids that earlier work on the form left behind
    /// (the voucher entry calls it after a save, for the widths that choosing auxiliary items and
    /// cash flow brought along).
    /// </summary>
    public class ClearCacheAction
    {
        /// <summary>
        /// Gives every column of the form's grids this width.
        /// </summary>
        public void ModifyColumnWidth(Form form, double width)
        {
            if (form == null)
                return;
            foreach (DataGrid grid in UIUtils.FindChildren<DataGrid>(form))
            {
                foreach (Column column in grid.Columns)
                    column.Width = width;
            }
        }
    }
}
