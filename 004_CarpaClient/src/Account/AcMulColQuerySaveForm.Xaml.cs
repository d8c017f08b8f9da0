/*
 * Looks up the grid, its multi-select column, the print and report controls and three edit buttons
 * by name. Most of them are kept in internal fields. Each interactive control is then attached to
 * a handler on the cast AcMulColQuerySaveAction. The print button, report action and spacer get no
 * handler here; they are only stored, as fields reachable within the assembly.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    public class AcMulColQuerySaveForm : Form
    {
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The multi-select column is fetched by its composite name and kept only as a local,
            // so its Change subscription below is the only link to it once this method returns.
            Galbenia.Windows.Controls.MultiSelectColumn gridMultiSelectColumn1 = base.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.btnreportAction = base.GetControl<Galbenia.Windows.Controls.ReportAction>("btnreportAction");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnAdd = base.GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
            this.btnModify = base.GetControl<Galbenia.Windows.Controls.Button>("btnModify");
            this.btnDelete = base.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
            // The cast throws InvalidCastException unless Action is an AcMulColQuerySaveAction,
            // and no event has been wired at that point.
            AcMulColQuerySaveAction _action_local = (AcMulColQuerySaveAction)this.Action;
            this.grid.RowDoubleClick += _action_local.RowDoubleClick;
            gridMultiSelectColumn1.Change += _action_local.doMulCols;
            this.btnAdd.Click += _action_local.doAdd;
            this.btnModify.Click += _action_local.doModify;
            this.btnDelete.Click += _action_local.doDelete;
        }
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal Galbenia.Windows.Controls.ReportAction btnreportAction;
        
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        
        internal Galbenia.Windows.Controls.Button btnAdd;
        
        internal Galbenia.Windows.Controls.Button btnModify;
        
        internal Galbenia.Windows.Controls.Button btnDelete;
    }
}
