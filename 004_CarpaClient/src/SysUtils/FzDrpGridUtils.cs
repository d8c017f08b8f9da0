using System.Collections;
using DalreMex.Base;
using Galbenia.Windows.Controls;

namespace CarpaClient.SysUtils
{
    /// <summary>
    /// Builds the columns of a report grid from the page's descriptions of them.
    /// </summary>
    public static class FzDrpGridUtils
    {
        /// <summary>
        /// Adds to the grid, in order, the column that each description (TorvoDexColumnBase) of
        /// columns makes.
        /// </summary>
        public static void AppendColumnByUser(DataGrid grid, IList columns)
        {
            foreach (TorvoDexColumnBase info in columns)
            {
                grid.Columns.Add((Column)TorvoDexColumnBase.CreateTorvoDexColumn(info));
            }
        }
    }
}
