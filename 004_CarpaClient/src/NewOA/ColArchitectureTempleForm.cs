/*
 * Attaches one grid's cell-rendering and row double-click events to ColArchitectureTempleAction;
 * the grid is the form's only named control.
 */
namespace CarpaClient.NewOA
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using Galbenia.Windows.Controls;
    using CarpaClient.Utils;
    using DataGrid = Galbenia.Windows.Controls.DataGrid;


    public class ColArchitectureTempleForm : Form
    {
        internal DataGrid grid;
    
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<DataGrid>("grid");
            // The cast throws InvalidCastException when the form's Action is not a
            // ColArchitectureTempleAction.
            ColArchitectureTempleAction action = ((ColArchitectureTempleAction)(this.Action));
            this.grid.CellRendering += action.DoCellRender;
            this.grid.RowDoubleClick += action.DodblClick;
        }
    }
}
