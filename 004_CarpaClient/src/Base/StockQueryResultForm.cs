/*
 * Ties a stock query result grid to a StockQueryResultAction. Row hover, double-click and
 * RowRendering go to the action, as do the View, Edit and Delete buttons, which are kept as
 * fields, unlike the buttons on most of these forms. enableEdit and parid are hidden fields with
 * no handler here.
 */
using Carpa;
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace CarpaClient.Base
{
    public class StockQueryResultForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField enableEdit;
        internal Galbenia.Windows.Controls.HiddenField parid;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnView;
        internal Galbenia.Windows.Controls.Button btnEdit;
        internal Galbenia.Windows.Controls.Button btnDelete;

        /// <summary>
        /// DebuggerNonUserCode makes debuggers running with Just My Code step over this method.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.enableEdit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("enableEdit");
            this.parid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("parid");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnView = base.GetControl<Galbenia.Windows.Controls.Button>("btnView");
            this.btnEdit = base.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            this.btnDelete = base.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");

            StockQueryResultAction _action = ((StockQueryResultAction)(this.Action));

            this.grid.RowMouseEnter += _action.doRowMouseEnter;
            this.grid.RowDoubleClick += _action.doRowDbClick;
            // RowRendering goes to doRending, spelled that way. Renaming the handler means
            // changing this line too, because the method group is bound by name at compile time.
            this.grid.RowRendering += _action.doRending;
            this.btnView.Click += _action.doView;
            this.btnEdit.Click += _action.doEdit;
            this.btnDelete.Click += _action.doDelete;
        }
    }
}
