/*
 * Wires a list template form whose grid and more label hand their events to
 * BBS_ListTemplateAction. Clicking more calls doMore, and the grid reports cell rendering, row
 * double-click and row mouse-enter. It has no buttons and no Loading handler.
 */
namespace CarpaClient.NewOA
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using Galbenia.Windows.Controls;
    using CarpaClient.Controls;
    using CarpaClient.Utils;
    using DataGrid = Galbenia.Windows.Controls.DataGrid;
    using Label = Galbenia.Windows.Controls.Label;


    public class BBS_ListTemplateForm : Form
    {
        internal Label moretype;
        internal Label more;
        internal DataGrid grid;
    
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.moretype = base.GetControl<Label>("moretype");
            this.more = base.GetControl<Label>("more");
            this.grid = base.GetControl<DataGrid>("grid");
            BBS_ListTemplateAction action = ((BBS_ListTemplateAction)(this.Action));
            // A Label, not a Button, is the click target here.
            this.more.Click += action.doMore;
            this.grid.CellRendering += action.DoCellRendering;
            this.grid.RowDoubleClick += action.doView;
            this.grid.RowMouseEnter += action.DoOnRowMouseEnter;
        }
    }
}
