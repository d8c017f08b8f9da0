/*
 * Connects the filter page grid and confirm button to FilterControlPageAction: OnCellBeginEdit
 * handles the grid's CellBeginEdit event, and a click on btnSure runs dook.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Controls {
    public class FilterControlPageForm : Form {
        internal XWGrid Grid;
        internal Button btnSure;

        protected override void InitializeAction() {
            Grid = GetControl<XWGrid>("Grid");
            btnSure = GetControl<Button>("btnSure");
            FilterControlPageAction action = (FilterControlPageAction)Action;
            Grid.CellBeginEdit += action.OnCellBeginEdit;
            btnSure.Click += action.dook;
        }
    }
}
