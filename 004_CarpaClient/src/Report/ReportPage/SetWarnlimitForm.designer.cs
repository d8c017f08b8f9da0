using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Report.ReportPage {
    
    
    public partial class SetWarnlimitForm : Form {
        
        internal Galbenia.Windows.Controls.Label LableTitle;
        
        internal NumberEdit WarnUp;
        
        internal NumberEdit WarnDown;
        
        internal GraspButton Confirm;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.LableTitle = this.GetControl<Galbenia.Windows.Controls.Label>("LableTitle");
            this.WarnUp = this.GetControl<NumberEdit>("WarnUp");
            this.WarnDown = this.GetControl<NumberEdit>("WarnDown");
            this.Confirm = this.GetControl<GraspButton>("Confirm");
            SetWarnlimitAction action = ((SetWarnlimitAction)(this.Action));
            this.Confirm.Click += new System.EventHandler(action.DoConfirm);
        }
    }
}
