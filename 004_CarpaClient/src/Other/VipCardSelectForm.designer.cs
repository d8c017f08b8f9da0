using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other {
    
    
    public partial class VipCardSelectForm : Form {
        
        internal Galbenia.Windows.Controls.Label Head;
        
        internal XWGrid VipCardGrid;
        
        internal GraspButton Confirm;
        
        internal GraspCancelButton Exit;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.Head = this.GetControl<Galbenia.Windows.Controls.Label>("Head");
            this.VipCardGrid = this.GetControl<XWGrid>("VipCardGrid");
            this.Confirm = this.GetControl<GraspButton>("Confirm");
            this.Exit = this.GetControl<GraspCancelButton>("Exit");
            VipCardSelectAction action = ((VipCardSelectAction)(this.Action));
            this.VipCardGrid.RowDoubleClick += new System.EventHandler(action.DoConfirmClick);
            this.VipCardGrid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.DoConfirmClick);
            this.VipCardGrid.AfterDataBind += new System.EventHandler(action.GridAfterDataBind);
            this.Confirm.Click += new System.EventHandler(action.DoConfirmClick);
        }
    }
}
