namespace CarpaClient.Base {
    using System;
    
    
    /// <summary>
    /// CheckFixedDepreciationForm 的组件。
    /// </summary>
    public partial class CheckFixedDepreciationForm {
        
        
        /// <summary>
        /// 初始化生成的代码。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.Grid = this.GetControl<GraspControls.GraspGrid>("Grid");
            this.BottomLeft = this.GetControl<Galbenia.Windows.Controls.HPanel>("BottomLeft");
            this.Confirm = this.GetControl<GraspControls.GraspButton>("Confirm");
            this.Cancel = this.GetControl<Galbenia.Windows.Controls.CancelButton>("Cancel");
            CheckFixedDepreciationAction action = (CheckFixedDepreciationAction)this.Action;
            this.Loading += new System.EventHandler(action.DoLoading);
            this.Confirm.Click += new System.EventHandler(action.DoConfirmClick);
        }
    }
}
