/*
 * Binds a list form built around FbGrid and routes its events to a PhysicalProdFBListAction. The
 * form-level Loading and KeyPress events go to DoLoading and DoKeyPress. The grid reports
 * selection, double-click, data binding and summary loading to four separate handlers. The
 * selector's Change and the ClassPath, help, print and close buttons have one handler each.
 * PrintReport, the labels and the panel are fetched but get no handler here.
 */
namespace CarpaClient.Report {
    
    
    /// <summary>
    /// PhysicalProdFBListForm 的 Controls Layer 。
    /// </summary>
    public class PhysicalProdFBListForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField limit;
        
        internal Galbenia.Windows.Controls.HiddenField limittype;
        
        internal Galbenia.Windows.Controls.Label Label;
        
        /// <summary>
        /// ClassPath is a button whose Click runs DoPath; PathLabel beside it is a plain Label with
        /// no handler.
        /// </summary>
        internal GraspControls.GraspButton ClassPath;
        
        internal Galbenia.Windows.Controls.Label PathLabel;
        
        internal GraspControls.GraspXWSelectorEdit FullnameName;
        
        internal GraspControls.GraspGrid FbGrid;
        
        internal Galbenia.Windows.Controls.HPanel btnPanel;
        
        internal GraspControls.GraspButton HelpBtn;
        
        internal GraspControls.GraspXWPrintButton PrintBtn;
        
        internal Galbenia.Windows.Controls.ReportAction PrintReport;
        
        internal GraspControls.GraspCancelButton CloseBtn;

        /// <summary>
        /// 初始化 PhysicalProdFBListForm的 Action 。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.limit = this.GetControl<Galbenia.Windows.Controls.HiddenField>("limit");
            this.limittype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("limittype");
            this.Label = this.GetControl<Galbenia.Windows.Controls.Label>("Label");
            this.ClassPath = this.GetControl<GraspControls.GraspButton>("ClassPath");
            this.PathLabel = this.GetControl<Galbenia.Windows.Controls.Label>("PathLabel");
            this.FullnameName = this.GetControl<GraspControls.GraspXWSelectorEdit>("FullnameName");
            this.FbGrid = this.GetControl<GraspControls.GraspGrid>("FbGrid");
            this.btnPanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("btnPanel");
            this.HelpBtn = this.GetControl<GraspControls.GraspButton>("HelpBtn");
            this.PrintBtn = this.GetControl<GraspControls.GraspXWPrintButton>("PrintBtn");
            this.PrintReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("PrintReport");
            this.CloseBtn = this.GetControl<GraspControls.GraspCancelButton>("CloseBtn");
            PhysicalProdFBListAction action = ((PhysicalProdFBListAction)(this.Action));
            this.Loading += new System.EventHandler(action.DoLoading);
            // KeyPress is subscribed on the form itself with the library's KeyPressEventArgs, not
            // on FbGrid.
            this.KeyPress += new System.EventHandler<Galbenia.Windows.Controls.KeyPressEventArgs>(action.DoKeyPress);
            this.ClassPath.Click += new System.EventHandler(action.DoPath);
            this.FullnameName.Change += new System.EventHandler(action.DoSelectorChange);
            // FbGrid has four subscriptions (SelectionChanged, RowDoubleClick, AfterDataBind and
            // SummaryLoaded), each to its own handler, so the logic for each event can be changed
            // on its own.
            this.FbGrid.SelectionChanged += new System.EventHandler(action.DoSelectionChanged);
            this.FbGrid.RowDoubleClick += new System.EventHandler(action.DoGridDoubleClick);
            this.FbGrid.AfterDataBind += new System.EventHandler(action.DoAfterDataBind);
            this.FbGrid.SummaryLoaded += new System.EventHandler(action.DoSummaryLoaded);
            this.HelpBtn.Click += new System.EventHandler(action.DoHelp);
            // PrintBtn's Click runs DoPrint; the PrintReport action fetched beside it has no
            // subscription here.
            this.PrintBtn.Click += new System.EventHandler(action.DoPrint);
            // CloseBtn is a GraspCancelButton with an explicit DoCloseClick handler.
            this.CloseBtn.Click += new System.EventHandler(action.DoCloseClick);
        }
    }
}
