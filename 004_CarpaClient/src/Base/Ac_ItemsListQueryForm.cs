/*
 * Looks up four hidden fields, a title label, a master grid and a details grid, a report action, a
 * print panel and three buttons by name, then attaches eight action handlers: one for the form's
 * Loaded event, four for grid events and one per button. Only the first grid gets handlers;
 * gridDetails, the hidden fields and the label get none here.
 */
#pragma warning disable 1591

namespace CarpaClient.Base {
    
    
    public class Ac_ItemsListQueryForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField typename;
        
        internal Galbenia.Windows.Controls.HiddenField parid;
        
        internal Galbenia.Windows.Controls.HiddenField isCheck;
        
        internal Galbenia.Windows.Controls.HiddenField isUseAcSystem;
        
        internal Galbenia.Windows.Controls.Label lblTitle;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.XWGrid gridDetails;
        
        internal Galbenia.Windows.Controls.ReportAction Ac_ItemsQuery;
        
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        
        internal Galbenia.Windows.Controls.Button btnEdit;
        
        internal Galbenia.Windows.Controls.Button btnView;
        
        internal Galbenia.Windows.Controls.Button btnDelete;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.typename = this.GetControl<Galbenia.Windows.Controls.HiddenField>("typename");
            this.parid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("parid");
            this.isCheck = this.GetControl<Galbenia.Windows.Controls.HiddenField>("isCheck");
            this.isUseAcSystem = this.GetControl<Galbenia.Windows.Controls.HiddenField>("isUseAcSystem");
            this.lblTitle = this.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.gridDetails = this.GetControl<Galbenia.Windows.Controls.XWGrid>("gridDetails");
            this.Ac_ItemsQuery = this.GetControl<Galbenia.Windows.Controls.ReportAction>("Ac_ItemsQuery");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnEdit = this.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            this.btnView = this.GetControl<Galbenia.Windows.Controls.Button>("btnView");
            this.btnDelete = this.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
            CarpaClient.Base.Ac_ItemsListQueryAction action = ((CarpaClient.Base.Ac_ItemsListQueryAction)(this.Action));
            // doLoaded and the grid handlers run with every field already set, since all lookups
            // above finish before any subscription.
            this.Loaded += new System.EventHandler(action.doLoaded);
            // RowMouseEnter and CellRendering pass typed args, so doRowMouseEnter and doRending
            // must fit DataGridRowMouseEnterEventArgs and DataGridCellRenderingEventArgs; the
            // other handlers here fit the plain EventHandler.
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.doRending);
            // RowDoubleClick and btnView lead to separate action methods, so double-clicking a row
            // need not do the same as the View button.
            this.grid.RowDoubleClick += new System.EventHandler(action.RowDoubleClick);
            // doSelectionChanged fires on selection changes of grid only, not of gridDetails.
            this.grid.SelectionChanged += new System.EventHandler(action.doSelectionChanged);
            this.btnEdit.Click += new System.EventHandler(action.doEdit);
            this.btnView.Click += new System.EventHandler(action.doView);
            this.btnDelete.Click += new System.EventHandler(action.doDelete);
        }
    }
}

#pragma warning restore 1591
