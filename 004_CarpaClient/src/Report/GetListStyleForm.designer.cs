using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Report {
    
    
    public partial class GetListStyleForm : Form {
        
        internal RadioButtonList ListStyle;
        
        internal GraspButton Confirm;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.ListStyle = this.GetControl<RadioButtonList>("ListStyle");
            this.Confirm = this.GetControl<GraspButton>("Confirm");
            GetListStyleAction action = ((GetListStyleAction)(this.Action));
            this.Confirm.Click += new System.EventHandler(action.Confirm);
        }
    }
}
