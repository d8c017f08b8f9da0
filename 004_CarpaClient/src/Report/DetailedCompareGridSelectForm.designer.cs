using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Report {
    
    
    public partial class DetailedCompareGridSelectForm : Form {
        
        internal RadioButton CKDetail;
        
        internal RadioButton YWDetail;
        
        internal GraspCancelButton Cancel;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.CKDetail = this.GetControl<RadioButton>("CKDetail");
            this.YWDetail = this.GetControl<RadioButton>("YWDetail");
            GraspButton graspButton1 = this.GetControl<GraspButton>("__graspButton1");
            this.Cancel = this.GetControl<GraspCancelButton>("Cancel");
            DetailedCompareGridSelectAction action = ((DetailedCompareGridSelectAction)(this.Action));
            graspButton1.Click += new System.EventHandler(action.DoOkClick);
        }
    }
}
