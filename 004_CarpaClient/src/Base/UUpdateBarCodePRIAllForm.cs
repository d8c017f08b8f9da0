/*
 * Connects a form with one grid and one button to its UUpdateBarCodePRIAllAction. It routes the
 * grid's edit-start and cell rendering events, a check box column's changes and the button's click
 * to the action.
 */
namespace CarpaClient.Base
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    public class UUpdateBarCodePRIAllForm : Form
    {
        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<XWGrid>("grid");
            // The check box column is fetched by its own name, not through the grid, and is used
            // only to attach doChange.
            CheckBoxColumn column = base.GetControl<CheckBoxColumn>("__卍grid卍checkBoxColumn1");
            Button button = base.GetControl<Button>("__button1");
            UUpdateBarCodePRIAllAction owner = (UUpdateBarCodePRIAllAction) base.Action;
            this.grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(owner.doCellIsReadOnly);
            this.grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(owner.doCellRendering);
            column.Change += new EventHandler<ColumnChangeEventArgs>(owner.doChange);
            button.Click += new EventHandler(owner.doSave);
        }

        internal XWGrid grid { get; set; }
    }
}
