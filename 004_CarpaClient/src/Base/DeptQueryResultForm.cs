/*
 * Connects a query result grid with view, edit and delete buttons to DeptQueryResultAction. Two
 * hidden fields, the grid and three buttons are fetched by name into internal fields, then four
 * grid events and three button clicks are routed to the action. Grid row double-click goes to
 * doRowDbClick, separate from the view button's doView.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using System.Windows.Browser;
using System;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace CarpaClient.Base
{
    public class DeptQueryResultForm : Form
    {
        /// <summary>
        /// enableEdit and parid are hidden fields with no events attached; they are exposed only
        /// through these internal fields.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField enableEdit;
        internal Galbenia.Windows.Controls.HiddenField parid;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnView;
        internal Galbenia.Windows.Controls.Button btnEdit;
        internal Galbenia.Windows.Controls.Button btnDelete;
        protected override void InitializeAction()
        {
            this.enableEdit = this.GetControl<Galbenia.Windows.Controls.HiddenField>("enableEdit");
            this.parid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("parid");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnView = this.GetControl<Galbenia.Windows.Controls.Button>("btnView");
            this.btnEdit = this.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            this.btnDelete = this.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
            DeptQueryResultAction action=(DeptQueryResultAction) this.Action;
			// GetRowNo and RowRendering use typed event args, so doGetNoRows and doRending must
			// take DataGridGetRowNoEventArgs and DataGridRowRenderingEventArgs respectively.
			this.grid.GetRowNo += new System.EventHandler<Galbenia.Windows.Controls.DataGridGetRowNoEventArgs>(action.doGetNoRows);
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			this.grid.RowDoubleClick += new System.EventHandler(action.doRowDbClick);
			this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRending);
			// Each of the three buttons maps to its own action method, and none shares a handler
			// with the grid.
			this.btnView.Click += new System.EventHandler(action.doView);
			this.btnEdit.Click += new System.EventHandler(action.doEdit);
			this.btnDelete.Click += new System.EventHandler(action.doDelete);
        }
    }
}
