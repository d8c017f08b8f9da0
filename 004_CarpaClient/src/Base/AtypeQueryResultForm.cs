/*
 * Connects a query-result form to AtypeQueryResultAction. Controls are looked up by name into
 * fields, then the action receives the form's loading event, the grid's row-numbering, rendering,
 * hover and double-click events, and the view and edit button clicks.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.Base
{
    public class AtypeQueryResultForm : Form
    {
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            enableEdit = this.GetControl<HiddenField>("enableEdit");
            parid = this.GetControl<HiddenField>("parid");
            type = this.GetControl<HiddenField>("type");
            lblTitle = this.GetControl<Label>("lblTitle");
            lblType = this.GetControl<Label>("lblType");
            grid = this.GetControl<XWGrid>("grid");
            report = this.GetControl<ReportAction>("report");
            // Unlike the unnamed buttons in other forms, btnView and btnEdit are kept as fields,
            // so they stay reachable through the form after initialization instead of living only
            // as locals.
            btnView = this.GetControl<Button>("btnView");
            btnEdit = this.GetControl<Button>("btnEdit");
            AtypeQueryResultAction acm = (AtypeQueryResultAction)base.Action;
            this.Loading += new System.EventHandler(acm.doFormLoading);
            // GetRowNo and RowRendering take typed event args, so doGetNoRows and doRending must
            // match those EventHandler<T> signatures.
            grid.GetRowNo += new System.EventHandler<DataGridGetRowNoEventArgs>(acm.doGetNoRows);
            grid.RowMouseEnter += acm.doRowMouseEnter;
            grid.RowDoubleClick += new System.EventHandler(acm.doRowDbClick);
            grid.RowRendering += new System.EventHandler<DataGridRowRenderingEventArgs>(acm.doRending);
            btnView.Click += new System.EventHandler(acm.doView);
            btnEdit.Click += new System.EventHandler(acm.doEdit);
        }
        internal HiddenField enableEdit;
        internal HiddenField parid;
        internal HiddenField type;
        internal Label lblTitle;
        internal Label lblType;
        internal XWGrid grid;
        internal ReportAction report;
        internal Button btnView;
        internal Button btnEdit;
    }
}
