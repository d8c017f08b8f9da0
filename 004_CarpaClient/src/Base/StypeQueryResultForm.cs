/*
 * Sets up a query-result grid with view, edit and delete buttons and routes their events to
 * StypeQueryResultAction. Row numbering, row hover, double-click and row rendering each have their
 * own handler. The enableEdit and parid hidden fields are fetched but get no handler in this
 * method.
 */
namespace CarpaClient.Base
{
    using System;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;

    public class StypeQueryResultForm : Form
    {
        internal HiddenField enableEdit;
        internal HiddenField parid;
        internal XWGrid grid;
        internal Button btnView;
        internal Button btnEdit;
        internal Button btnDelete;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.enableEdit = base.GetControl<HiddenField>("enableEdit");
            this.parid = base.GetControl<HiddenField>("parid");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnView = base.GetControl<Button>("btnView");
            this.btnEdit = base.GetControl<Button>("btnEdit");
            this.btnDelete = base.GetControl<Button>("btnDelete");
            // The cast throws InvalidCastException for any other action type, before the grid or
            // button events are wired.
            StypeQueryResultAction action = (StypeQueryResultAction) base.Action;
            // The grid raises GetRowNo with DataGridGetRowNoEventArgs, and doGetNoRows answers it,
            // so row numbering is decided in the action.
            this.grid.GetRowNo += new EventHandler<DataGridGetRowNoEventArgs>(action.doGetNoRows);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.RowDoubleClick += new EventHandler(action.doRowDbClick);
            this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRending);
            this.btnView.Click += new EventHandler(action.doView);
            this.btnEdit.Click += new EventHandler(action.doEdit);
            this.btnDelete.Click += new EventHandler(action.doDelete);
        }
    }
}
