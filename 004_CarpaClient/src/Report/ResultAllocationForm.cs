/*
 * Binds the ResultAllocationForm's controls and routes their events to a ResultAllocationAction.
 * Just the form's Loading and five button clicks are subscribed: Screening, SearchCondition,
 * ResultAllocation, CheckBill and __graspButton1. The Data, Btype, Etype and Ktype labels, both
 * grids, and the print and close controls are resolved by name but get no handler in this method.
 */
namespace CarpaClient.Report {
    
    
    /// <summary>
    /// ResultAllocationForm 的 Controls Layer 。
    /// </summary>
    public class ResultAllocationForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField limit;
        
        internal Galbenia.Windows.Controls.HiddenField limittype;
        
        /// <summary>
        /// Screening is an ImageButton from the Galbenia library rather than a GraspButton, but its
        /// Click is wired the same way.
        /// </summary>
        internal Galbenia.Windows.Controls.ImageButton Screening;
        
        internal Galbenia.Windows.Controls.Label Data;
        
        /// <summary>
        /// Btype, Etype and Ktype are Labels here, unlike the selector editors of the same names in
        /// other forms.
        /// </summary>
        internal Galbenia.Windows.Controls.Label Btype;
        
        internal Galbenia.Windows.Controls.Label Etype;
        
        internal Galbenia.Windows.Controls.Label Ktype;
        
        internal GraspControls.GraspGrid Grid;
        
        /// <summary>
        /// GridDetail, like Grid, gets no event handler in this method.
        /// </summary>
        internal GraspControls.GraspGrid GridDetail;
        
        internal GraspControls.GraspButton SearchCondition;
        
        internal GraspControls.GraspButton ResultAllocation;
        
        internal GraspControls.GraspButton CheckBill;
        
        internal GraspControls.GraspXWPrintButton Print;
        
        internal Galbenia.Windows.Controls.ReportAction PrintReport;
        
        internal GraspControls.GraspCancelButton Close;

        /// <summary>
        /// 初始化 ResultAllocationForm的 Action 。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.limit = this.GetControl<Galbenia.Windows.Controls.HiddenField>("limit");
            this.limittype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("limittype");
            this.Screening = this.GetControl<Galbenia.Windows.Controls.ImageButton>("Screening");
            this.Data = this.GetControl<Galbenia.Windows.Controls.Label>("Data");
            this.Btype = this.GetControl<Galbenia.Windows.Controls.Label>("Btype");
            this.Etype = this.GetControl<Galbenia.Windows.Controls.Label>("Etype");
            this.Ktype = this.GetControl<Galbenia.Windows.Controls.Label>("Ktype");
            this.Grid = this.GetControl<GraspControls.GraspGrid>("Grid");
            this.GridDetail = this.GetControl<GraspControls.GraspGrid>("GridDetail");
            this.SearchCondition = this.GetControl<GraspControls.GraspButton>("SearchCondition");
            this.ResultAllocation = this.GetControl<GraspControls.GraspButton>("ResultAllocation");
            this.CheckBill = this.GetControl<GraspControls.GraspButton>("CheckBill");
            // The help button is held only in a local and is fetched solely to attach DoHelp.
            GraspControls.GraspButton __graspButton1 = this.GetControl<GraspControls.GraspButton>("__graspButton1");
            this.Print = this.GetControl<GraspControls.GraspXWPrintButton>("Print");
            this.PrintReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("PrintReport");
            this.Close = this.GetControl<GraspControls.GraspCancelButton>("Close");
            // The explicit cast throws InvalidCastException if Action is any other type, before
            // any handler is attached.
            ResultAllocationAction action = ((ResultAllocationAction)(this.Action));
            this.Loading += new System.EventHandler(action.DoFormLoading);
            this.Screening.Click += new System.EventHandler(action.DoScreening);
            this.SearchCondition.Click += new System.EventHandler(action.DoSearchButtonClick);
            this.ResultAllocation.Click += new System.EventHandler(action.DoResultAllocation);
            // CheckBill's Click goes to ViewBill, the one handler here without the Do prefix.
            this.CheckBill.Click += new System.EventHandler(action.ViewBill);
            __graspButton1.Click += new System.EventHandler(action.DoHelp);
        }
    }
}
