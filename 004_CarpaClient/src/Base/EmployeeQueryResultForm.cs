/*
 * Wires the employee query result screen. InitializeAction fetches the grid, two hidden fields and
 * three buttons by name, then casts the form's action to EmployeeQueryResultAction. Grid hover,
 * double click and row rendering, plus the view, edit and delete buttons, are routed to that
 * action's methods. The hidden fields are only looked up and stored here.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Sale;
using Galbenia.Windows.Controls;
namespace CarpaClient.Base{
	public class EmployeeQueryResultForm : Galbenia.Windows.Controls.Form
	{
        internal Galbenia.Windows.Controls.HiddenField enableEdit;
        internal Galbenia.Windows.Controls.HiddenField parid;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnView;
        internal Galbenia.Windows.Controls.Button btnEdit;
        internal Galbenia.Windows.Controls.Button btnDelete;

        [System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
            enableEdit = GetControl<Galbenia.Windows.Controls.HiddenField>("enableEdit");
            parid = GetControl<Galbenia.Windows.Controls.HiddenField>("parid");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnView = GetControl<Galbenia.Windows.Controls.Button>("btnView");
            btnEdit = GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            btnDelete = GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
            // The cast throws InvalidCastException if the form carries a different action type, so
            // no handler gets attached in that case.
            EmployeeQueryResultAction action = (EmployeeQueryResultAction)Action;
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);

            // A row double click goes to doRowDbClick, a separate method from the doView and
            // doEdit used by the buttons.
            this.grid.RowDoubleClick += new EventHandler(action.doRowDbClick);

            this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRending);

            this.btnView.Click += new EventHandler(action.doView);
            this.btnEdit.Click += new EventHandler(action.doEdit);

            this.btnDelete.Click += new EventHandler(action.doDelete);
		}
	}
}
