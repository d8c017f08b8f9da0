using System;
using Galbenia.Windows.Controls;

namespace GraspControls
{
    /// <summary>
    /// The grid of the bill and report pages: an XWGrid.
    /// </summary>
    public class GraspGrid : XWGrid
    {
        /// <summary>
        /// Inserts a blank row before rowIndex.
        /// </summary>
        public void GridInsertRowAt(int rowIndex)
        {
            InsertRowData(rowIndex, null);
        }
    }

    public class GraspXWSelectorColumn : XWSelectorColumn
    {
    }

    public class GraspExpressionTextColumn : XWNumberColumn
    {
    }

    public class GraspExpressionColumnPressEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }
}
