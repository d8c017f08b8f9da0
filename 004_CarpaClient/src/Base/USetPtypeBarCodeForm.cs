/*
 * Hooks a single-grid form to USetPtypeBarCodeAction. InitializeAction looks up the grid, one text
 * column inside it and a button. It then sends the grid's cell-edit start to doCellIsReadOnly, its
 * cell rendering to doCellRendering, changes in that text column to FilterCharsEntered and the
 * button's click to doSave.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
	public class USetPtypeBarCodeForm : Form
{

    internal XWGrid grid;

    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override void InitializeAction()
    {
        this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
        // The column is looked up as its own control under this combined name so that a handler
        // can be attached to its Change event; it is kept only in a local.
        Galbenia.Windows.Controls.TextColumn __卍grid卍textColumn1 = base.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍grid卍textColumn1");
        Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
        CarpaClient.Base.USetPtypeBarCodeAction __intern__action = ((CarpaClient.Base.USetPtypeBarCodeAction)(this.Action));
        ((Galbenia.Windows.Controls.DataGrid)(this.grid)).CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(__intern__action.doCellIsReadOnly);
        ((Galbenia.Windows.Controls.DataGrid)(this.grid)).CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(__intern__action.doCellRendering);
        ((Galbenia.Windows.Controls.Column)(__卍grid卍textColumn1)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__intern__action.FilterCharsEntered);
        ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(__intern__action.doSave);
    }
    }
}
