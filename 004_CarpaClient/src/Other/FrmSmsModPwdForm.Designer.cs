using System;
using System.Xml.Serialization;

namespace CarpaClient.Other
{
    public partial class FrmSmsModPwdForm : Galbenia.Windows.Controls.Form
    {
        
        internal GraspControls.GraspTextEdit Name;
        
        internal GraspControls.GraspPasswordEdit Pass;
        
        internal GraspControls.GraspPasswordEdit NewPass;
        
        internal GraspControls.GraspPasswordEdit NewPassAgain;
        
        internal GraspControls.GraspButton Ok;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.Name = base.GetControl<GraspControls.GraspTextEdit>("Name");
            this.Pass = base.GetControl<GraspControls.GraspPasswordEdit>("Pass");
            this.NewPass = base.GetControl<GraspControls.GraspPasswordEdit>("NewPass");
            this.NewPassAgain = base.GetControl<GraspControls.GraspPasswordEdit>("NewPassAgain");
            this.Ok = base.GetControl<GraspControls.GraspButton>("Ok");
            FrmSmsModPwdAction action = ((FrmSmsModPwdAction)(this.Action));
            this.Ok.Click += new System.EventHandler(action.DoOkClick);
        }
    }
}
