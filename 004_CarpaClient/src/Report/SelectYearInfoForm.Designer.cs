namespace CarpaClient.Report {
    using System;
    using Galbenia.Windows.Controls;
    using GraspControls;
    
    
    public partial class SelectYearInfoForm : Form {
        
        /// <summary>
        /// 控件 Grid
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid Grid;
        
        /// <summary>
        /// 控件 Comfirm
        /// </summary>
        internal GraspButton Comfirm;
        
        /// <summary>
        /// 控件 Cancel
        /// </summary>
        internal GraspCancelButton Cancel;
        
        /// <summary>
        /// 初始化设计器生成的控件。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.Grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            this.Comfirm = this.GetControl<GraspControls.GraspButton>("Comfirm");
            this.Cancel = this.GetControl<GraspControls.GraspCancelButton>("Cancel");
            var action = (SelectYearInfoAction)this.Action;
			this.Comfirm.Click+= new EventHandler(action.DoOkClick);
        }
    }
}
