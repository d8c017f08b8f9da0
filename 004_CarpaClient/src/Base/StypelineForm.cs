/*
 * Wires a grid and view, edit and delete buttons to StypelineAction. The grid sends four events to
 * the action: row numbering, mouse-enter, double-click and rendering. Each of the three buttons
 * maps to one handler. enableEdit, parid and printPannel are only looked up here.
 */
namespace CarpaClient.Base
{
    using System;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;

    public class StypelineForm : Form
    {
        internal HiddenField enableEdit;
        internal HiddenField parid;
        internal XWGrid grid;
        internal HSpacer printPannel;
        internal Button btnView;
        internal Button btnEdit;
        internal Button btnDelete;

        protected override void InitializeAction()
        {
            enableEdit = base.GetControl<HiddenField>("enableEdit");
            parid = base.GetControl<HiddenField>("parid");
            grid = base.GetControl<XWGrid>("grid");
            printPannel = base.GetControl<HSpacer>("printPannel");
            btnView = base.GetControl<Button>("btnView");
            btnEdit = base.GetControl<Button>("btnEdit");
            btnDelete = base.GetControl<Button>("btnDelete");
            // The cast throws InvalidCastException if the form's Action is not a StypelineAction,
            // and that happens before any handler is attached.
            StypelineAction _this = (StypelineAction)base.Action;
            grid.GetRowNo += _this.doGetNoRows;
            grid.RowMouseEnter += _this.doRowMouseEnter;
            grid.RowDoubleClick += _this.doRowDbClick;
            grid.RowRendering += _this.doRending;
            btnView.Click += _this.doView;
            btnEdit.Click += _this.doEdit;
            btnDelete.Click += _this.doDelete;
        }
    }
}
