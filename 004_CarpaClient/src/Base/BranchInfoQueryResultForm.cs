/*
 * Binds a result grid, a report action, a print panel and eight buttons by control name, then
 * connects four grid events and each button's click to a method on the cast
 * BranchInfoQueryResultAction. Each of the eight clicks reaches a different method, so viewing,
 * editing, querying, showing stopped rows, starting, stopping, deleting and querying history each
 * take their own path through the action.
 */
#pragma warning disable 1591

namespace CarpaClient.Base {
    
    
    public class BranchInfoQueryResultForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.ReportAction branchReport;
        
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        
        internal Galbenia.Windows.Controls.Button btnView;
        
        internal Galbenia.Windows.Controls.Button btnEdit;
        
        internal Galbenia.Windows.Controls.Button btnQuery;
        
        internal Galbenia.Windows.Controls.Button btnShowStopped;
        
        internal Galbenia.Windows.Controls.Button btnStart;
        
        internal Galbenia.Windows.Controls.Button btnStop;
        
        internal Galbenia.Windows.Controls.Button btnDelete;
        
        internal Galbenia.Windows.Controls.Button btnQueryHistory;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.branchReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("branchReport");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnView = this.GetControl<Galbenia.Windows.Controls.Button>("btnView");
            this.btnEdit = this.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            this.btnQuery = this.GetControl<Galbenia.Windows.Controls.Button>("btnQuery");
            this.btnShowStopped = this.GetControl<Galbenia.Windows.Controls.Button>("btnShowStopped");
            this.btnStart = this.GetControl<Galbenia.Windows.Controls.Button>("btnStart");
            this.btnStop = this.GetControl<Galbenia.Windows.Controls.Button>("btnStop");
            this.btnDelete = this.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
            this.btnQueryHistory = this.GetControl<Galbenia.Windows.Controls.Button>("btnQueryHistory");
            CarpaClient.Base.BranchInfoQueryResultAction action = ((CarpaClient.Base.BranchInfoQueryResultAction)(this.Action));
            // RowMouseEnter and RowRendering pass typed args, DataGridRowMouseEnterEventArgs and
            // DataGridRowRenderingEventArgs, so doRowMouseEnter and doRending must accept those
            // types.
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            // A row double-click goes to doRowDbClick, not to doView, so it and btnView can behave
            // differently.
            this.grid.RowDoubleClick += new System.EventHandler(action.doRowDbClick);
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRending);
            // DoSelectionChanged is the one handler here with a capital D; the name must match the
            // action's method exactly, as C# is case-sensitive.
            this.grid.SelectionChanged += new System.EventHandler(action.DoSelectionChanged);
            this.btnView.Click += new System.EventHandler(action.doView);
            this.btnEdit.Click += new System.EventHandler(action.doEdit);
            this.btnQuery.Click += new System.EventHandler(action.doQueryCond);
            this.btnShowStopped.Click += new System.EventHandler(action.doShowStopped);
            // btnStart and btnStop are wired independently; this method sets no enabled state on
            // either button.
            this.btnStart.Click += new System.EventHandler(action.doStart);
            this.btnStop.Click += new System.EventHandler(action.doStop);
            this.btnDelete.Click += new System.EventHandler(action.doDelete);
            // btnQueryHistory is subscribed last; all eight button handlers must fit the plain
            // EventHandler delegate.
            this.btnQueryHistory.Click += new System.EventHandler(action.doQueryHistory);
        }
    }
}

#pragma warning restore 1591
