using System;
using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Raised for each detail row a report takes from a grid: the grid and the row's data, which
    /// the handler may add fields to.
    /// </summary>
    public class ReportInitDetailDataEventArgs : EventArgs
    {
        public ReportInitDetailDataEventArgs(DataGrid grid, IHashObject data)
        {
            Grid = grid;
            Data = data;
        }

        public DataGrid Grid { get; private set; }

        public IHashObject Data { get; private set; }
    }
}
