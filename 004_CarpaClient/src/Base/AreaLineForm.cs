/*
 * Connects a grid and its view, edit and delete buttons to AreaLineAction. The grid's row
 * numbering, hover, double-click and row rendering events, plus the three button clicks, all run
 * handlers on the action. Two hidden fields are looked up and stored but get no handlers.
 */
using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.Base
{
    public class AreaLineForm : Form
    {
        internal HiddenField enableEdit;
        internal HiddenField parid;
        internal XWGrid grid;
        internal Button btnView;
        internal Button btnEdit;
        internal Button btnDelete;

        public AreaLineForm() { }

        protected override void InitializeAction()
        {
            enableEdit = GetControl<HiddenField>("enableEdit");
            parid = GetControl<HiddenField>("parid");
            grid = GetControl<XWGrid>("grid");
            btnView = GetControl<Button>("btnView");
            btnEdit = GetControl<Button>("btnEdit");
            btnDelete = GetControl<Button>("btnDelete");
            AreaLineAction action = (AreaLineAction)this.Action;
            // GetRowNo uses the generic handler with DataGridGetRowNoEventArgs, so doGetNoRows
            // must accept that argument type.
            grid.GetRowNo += new EventHandler<DataGridGetRowNoEventArgs>(action.doGetNoRows);
            grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            grid.RowDoubleClick += new EventHandler(action.doRowDbClick);
            grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRending);
            btnView.Click += new EventHandler(action.doView);
            btnEdit.Click += new EventHandler(action.doEdit);
            btnDelete.Click += new EventHandler(action.doDelete);

        }
    }
}
