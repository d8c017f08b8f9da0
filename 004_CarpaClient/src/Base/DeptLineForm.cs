/*
 * Wires a form holding a grid, three command buttons and two hidden fields to its action object.
 * InitializeAction first resolves each control by name into a field. It then casts Action to
 * DeptLineAction and routes four grid events and the three button clicks to the action's handlers,
 * so the form itself adds no behavior.
 */
using System.Diagnostics;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Carpa.Silverlight.Framework;
using CarpaClient.Utils;
using Carpa.Silverlight;
using Galbenia.Windows;

namespace CarpaClient.Base
{
    //form
    public class DeptLineForm : Form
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
            enableEdit = GetControl<HiddenField>("enableEdit");
            parid = GetControl<HiddenField>("parid");
            grid = GetControl<XWGrid>("grid");
            btnView = GetControl<Button>("btnView");
            btnEdit = GetControl<Button>("btnEdit");
            btnDelete = GetControl<Button>("btnDelete");
            // The cast throws InvalidCastException if the form is paired with any other action
            // type, and then no handler below gets attached.
            DeptLineAction action = (DeptLineAction)Action;
            grid.GetRowNo += action.doGetNoRows;
            grid.RowMouseEnter += action.doRowMouseEnter;
            grid.RowDoubleClick += action.doRowDbClick;
            grid.RowRendering += action.doRending;
            btnView.Click += action.doView;
            btnEdit.Click += action.doEdit;
            btnDelete.Click += action.doDelete;
        }

        public DeptLineForm()
        {
        }
    }
}
