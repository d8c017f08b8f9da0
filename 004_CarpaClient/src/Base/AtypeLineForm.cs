/*
 * Looks up this form's named controls into fields, then routes grid and button events to handlers
 * on the form's action object, which must be an AtypeLineAction. InitializeAction does the lookups
 * first and the subscriptions second. Each subscription dereferences a field, so reversing that
 * order would hit unset fields.
 */
using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.Base
{
    public class AtypeLineForm : Form
    {
        internal Galbenia.Windows.Controls.HiddenField enableEdit;
        internal Galbenia.Windows.Controls.HiddenField parid;
        internal Galbenia.Windows.Controls.HiddenField type;
        internal Galbenia.Windows.Controls.Label lblTitle;
        internal Galbenia.Windows.Controls.Label lblType;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.ReportAction report;
        internal Galbenia.Windows.Controls.Button btnView;
        internal Galbenia.Windows.Controls.Button btnEdit;

        protected override void InitializeAction()
        {
            this.enableEdit = this.GetControl<Galbenia.Windows.Controls.HiddenField>("enableEdit");
            this.parid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("parid");
            this.type = this.GetControl<Galbenia.Windows.Controls.HiddenField>("type");
            this.lblTitle = this.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.lblType = this.GetControl<Galbenia.Windows.Controls.Label>("lblType");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.report = this.GetControl<Galbenia.Windows.Controls.ReportAction>("report");
            this.btnView = this.GetControl<Galbenia.Windows.Controls.Button>("btnView");
            this.btnEdit = this.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            // The explicit cast throws InvalidCastException if Action is any other type. Every
            // handler below is bound to this single instance, so grid and button events all reach
            // the same action object.
            AtypeLineAction execAction = (AtypeLineAction)this.Action;
            // GetRowNo and RowRendering pass typed event args, so their handlers receive per-row
            // details rather than a bare EventArgs.
            this.grid.GetRowNo += new EventHandler<DataGridGetRowNoEventArgs>(execAction.doGetNoRows);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(execAction.doRowMouseEnter);
            this.grid.RowDoubleClick += new EventHandler(execAction.doRowDbClick);
            this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(execAction.doRending);
            this.btnView.Click += new EventHandler(execAction.doView);
            this.btnEdit.Click += new EventHandler(execAction.doEdit);
        }
    }
}
