/*
 * Looks up a grid, three buttons and two hidden fields by name, stores them in fields, and routes
 * the grid's row events and the button clicks to an EmployeeLineAction. The hidden fields
 * enableEdit and parid get no handlers here; as internal fields they stay reachable from code in
 * the same assembly.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.Base
{
    partial class EmployeeLineForm
    {
        internal Galbenia.Windows.Controls.HiddenField enableEdit;
        internal Galbenia.Windows.Controls.HiddenField parid;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnView;
        internal Galbenia.Windows.Controls.Button btnEdit;
        internal Galbenia.Windows.Controls.Button btndelete;

        protected override void InitializeAction()
        {
            this.enableEdit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("enableEdit");
            this.parid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("parid");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnView = base.GetControl<Galbenia.Windows.Controls.Button>("btnView");
            this.btnEdit = base.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            this.btndelete = base.GetControl<Galbenia.Windows.Controls.Button>("btndelete");
            // The cast throws InvalidCastException if Action is not an EmployeeLineAction, and
            // every subscription below goes through it.
            EmployeeLineAction action = (EmployeeLineAction)this.Action;
            // The grid carries three row hooks: mouse enter, double click and rendering, each with
            // its own handler.
            this.grid.RowMouseEnter += action.doRowMouseEnter;
            this.grid.RowDoubleClick += action.doRowDbClick;
            this.grid.RowRendering += action.doRending;
            this.btnView.Click += action.doView;
            this.btnEdit.Click += action.doEdit;
            this.btndelete.Click += action.doDelete;
        }

    }
}
