/*
 * Wires an editing form built around MainGrid, whose columns raise change events handled by
 * FrmUpdateInitAssAction. After the fields are filled, six selector columns and four number
 * columns inside the grid are fetched by name and kept as locals, because they are needed only for
 * subscribing. Every selector column shares DoSelectorColumnChange, and every number column shares
 * DoChange. Loading goes to DoLoading and BtnDelRow to DoDelRow. Both BtnSave and a hotkey go to
 * DoSaveClick, so saving by button and saving by key run the same handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient.Common;

namespace CarpaClient.Finance
{
    public class FrmUpdateInitAssForm : Form
    {
        internal Galbenia.Windows.Controls.HiddenField limit;
        internal Galbenia.Windows.Controls.HiddenField limittype;
        internal Galbenia.Windows.Controls.TextLabel lblFtype;
        internal Galbenia.Windows.Controls.TextLabel lblFDC;
        internal Galbenia.Windows.Controls.XWGrid MainGrid;
        internal GraspControls.GraspButton BtnDelRow;
        internal GraspControls.GraspButton BtnSave;
        internal GraspControls.GraspCancelButton BtnClose1;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.limit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("limit");this.limittype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("limittype");this.lblFtype = base.GetControl<Galbenia.Windows.Controls.TextLabel>("lblFtype");this.lblFDC = base.GetControl<Galbenia.Windows.Controls.TextLabel>("lblFDC");this.MainGrid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("MainGrid");
            // Each grid column is fetched with a string that pairs MainGrid with the column's own
            // name. If a column is renamed in the layout or moved to another grid, its string here
            // must change to match.
            GraspControls.GraspXWSelectorColumn __MainGridGraspXWSelectorColumn1 = base.GetControl<GraspControls.GraspXWSelectorColumn>("__卍MainGrid卍graspXWSelectorColumn1");
            GraspControls.GraspXWSelectorColumn __MainGridGraspXWSelectorColumn2 = base.GetControl<GraspControls.GraspXWSelectorColumn>("__卍MainGrid卍graspXWSelectorColumn2");
            GraspControls.GraspXWSelectorColumn __MainGridGraspXWSelectorColumn3 = base.GetControl<GraspControls.GraspXWSelectorColumn>("__卍MainGrid卍graspXWSelectorColumn3");
            GraspControls.GraspXWSelectorColumn __MainGridGraspXWSelectorColumn4 = base.GetControl<GraspControls.GraspXWSelectorColumn>("__卍MainGrid卍graspXWSelectorColumn4");
            GraspControls.GraspXWSelectorColumn __MainGridGraspXWSelectorColumn5 = base.GetControl<GraspControls.GraspXWSelectorColumn>("__卍MainGrid卍graspXWSelectorColumn5");
            GraspControls.GraspXWSelectorColumn __MainGridGraspXWSelectorColumn6 = base.GetControl<GraspControls.GraspXWSelectorColumn>("__卍MainGrid卍graspXWSelectorColumn6");
            // The four number columns are fetched the same way but are handled separately from the
            // selector columns.
            Galbenia.Windows.Controls.XWNumberColumn __MainGridXWNumberColumn1 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍MainGrid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __MainGridXWNumberColumn2 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍MainGrid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn __MainGridXWNumberColumn3 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍MainGrid卍xWNumberColumn3");
            // The button fields are filled after the columns, so every lookup is done before any
            // subscription below.
            Galbenia.Windows.Controls.XWNumberColumn __MainGridXWNumberColumn4 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍MainGrid卍xWNumberColumn4");this.BtnDelRow = base.GetControl<GraspControls.GraspButton>("BtnDelRow");this.BtnSave = base.GetControl<GraspControls.GraspButton>("BtnSave");this.BtnClose1 = base.GetControl<GraspControls.GraspCancelButton>("BtnClose1");
            // The hotkey is looked up like any other control and gives a second way to trigger the
            // save handler.
            Galbenia.Windows.Controls.Hotkey __hotkey1 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            FrmUpdateInitAssAction action = (FrmUpdateInitAssAction)this.Action;
            this.Loading += new EventHandler(action.DoLoading);
            // All six selector columns share one handler. If DoSelectorColumnChange needs to treat
            // them differently, it has to tell them apart through its sender or its
            // ColumnChangeEventArgs.
            __MainGridGraspXWSelectorColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.DoSelectorColumnChange);
            __MainGridGraspXWSelectorColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.DoSelectorColumnChange);
            __MainGridGraspXWSelectorColumn3.Change += new EventHandler<ColumnChangeEventArgs>(action.DoSelectorColumnChange);
            __MainGridGraspXWSelectorColumn4.Change += new EventHandler<ColumnChangeEventArgs>(action.DoSelectorColumnChange);
            __MainGridGraspXWSelectorColumn5.Change += new EventHandler<ColumnChangeEventArgs>(action.DoSelectorColumnChange);
            __MainGridGraspXWSelectorColumn6.Change += new EventHandler<ColumnChangeEventArgs>(action.DoSelectorColumnChange);
            // The four number columns likewise share DoChange. Any number column added to the grid
            // needs its own lookup and subscription here, or its changes never reach DoChange
            // through this form.
            __MainGridXWNumberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.DoChange);
            __MainGridXWNumberColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.DoChange);
            __MainGridXWNumberColumn3.Change += new EventHandler<ColumnChangeEventArgs>(action.DoChange);
            __MainGridXWNumberColumn4.Change += new EventHandler<ColumnChangeEventArgs>(action.DoChange);
            this.BtnDelRow.Click += new EventHandler(action.DoDelRow);
            this.BtnSave.Click += new EventHandler(action.DoSaveClick);
            // Hotkey.Execute and BtnSave.Click both reach DoSaveClick, so any change to that
            // handler affects both ways of saving.
            __hotkey1.Execute += new EventHandler(action.DoSaveClick);
        }
    }
}
