/*
 * Pulls the enableEdit hidden field, a title label, the grid, a report action with its print
 * spacer, and the add, copy, edit and delete buttons. Grid double-click and hover and each button
 * click are then routed to the FeeBaseAction. The copy button is wired to doReplicate, a handler
 * separate from doAdd. Only the grid and the buttons receive handlers; the hidden field, label,
 * report and spacer are stored as internal fields.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;

namespace CarpaClient.CarMgr
{
    public class FeeBaseForm : Form
    {
        protected override void InitializeAction()
        {
            this.enableEdit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("enableEdit");
            this.titleLable = base.GetControl<Galbenia.Windows.Controls.Label>("titleLable");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.report = base.GetControl<Galbenia.Windows.Controls.ReportAction>("report");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnAddNew = base.GetControl<Galbenia.Windows.Controls.Button>("btnAddNew");
            this.btnCopyNew = base.GetControl<Galbenia.Windows.Controls.Button>("btnCopyNew");
            this.btnEdit = base.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            this.btnDelete = base.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
            // If Action is not a FeeBaseAction, the cast throws and no handler is attached.
            FeeBaseAction _action_local = (FeeBaseAction)this.Action;
            // Row double-click has its own handler, doRowDbClick, rather than sharing doEdit with
            // the edit button.
            this.grid.RowDoubleClick += _action_local.doRowDbClick;
            this.grid.RowMouseEnter += _action_local.doRowMouseEnter;
            this.btnAddNew.Click += _action_local.doAdd;
            this.btnCopyNew.Click += _action_local.doReplicate;
            this.btnEdit.Click += _action_local.doEdit;
            this.btnDelete.Click += _action_local.doDelete;
        }
        
        internal Galbenia.Windows.Controls.HiddenField enableEdit;
        
        internal Galbenia.Windows.Controls.Label titleLable;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.ReportAction report;
        
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        
        internal Galbenia.Windows.Controls.Button btnAddNew;
        
        internal Galbenia.Windows.Controls.Button btnCopyNew;
        
        internal Galbenia.Windows.Controls.Button btnEdit;
        
        internal Galbenia.Windows.Controls.Button btnDelete;
    }
}
