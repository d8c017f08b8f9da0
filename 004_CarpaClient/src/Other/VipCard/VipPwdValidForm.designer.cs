using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other.VipCard {
    
    
    public partial class VipPwdValidForm : Form {
        
        internal Galbenia.Windows.Controls.PasswordEdit NewPwd;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.NewPwd = this.GetControl<Galbenia.Windows.Controls.PasswordEdit>("NewPwd");
            GraspOkButton graspOkButton1 = this.GetControl<GraspOkButton>("__graspOkButton1");
            GraspCancelButton graspCancelButton1 = this.GetControl<GraspCancelButton>("__graspCancelButton1");
            VipPwdValidAction action = ((VipPwdValidAction)(this.Action));
            graspOkButton1.Click += new System.EventHandler(action.DoOK);
            graspCancelButton1.Click += new System.EventHandler(action.DoCancle);
        }
    }
}
