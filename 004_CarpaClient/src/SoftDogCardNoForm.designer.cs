using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient {
    
    
    public partial class SoftDogCardNoForm : Form {
        
        internal GraspTextEdit DogNo;
        
        internal GraspTextEdit CardNo;
        
        internal GraspButton btnOK;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.DogNo = this.GetControl<GraspTextEdit>("DogNo");
            this.CardNo = this.GetControl<GraspTextEdit>("CardNo");
            this.btnOK = this.GetControl<GraspButton>("btnOK");
            SoftDogCardNoAction action = ((SoftDogCardNoAction)(this.Action));
            this.btnOK.Click += new System.EventHandler(action.DoOK);
        }
    }
}
