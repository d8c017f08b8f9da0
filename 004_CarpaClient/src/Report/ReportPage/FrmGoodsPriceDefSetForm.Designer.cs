namespace CarpaClient.Report.ReportPage {
    using System;
    using Galbenia.Windows.Controls;
    using GraspControls;
    
    
    public partial class FrmGoodsPriceDefSetForm : Form {
        
        /// <summary>
        /// 控件 LabTitle
        /// </summary>
        internal Galbenia.Windows.Controls.Label LabTitle;
        
        /// <summary>
        /// 控件 ItemGroup
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel ItemGroup;
        
        /// <summary>
        /// 控件 Message
        /// </summary>
        internal Galbenia.Windows.Controls.Label Message;
        
        /// <summary>
        /// 控件 Confirm
        /// </summary>
        internal GraspButton Confirm;
        
        /// <summary>
        /// 初始化设计器生成的控件。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.LabTitle = this.GetControl<Galbenia.Windows.Controls.Label>("LabTitle");
            this.ItemGroup = this.GetControl<Galbenia.Windows.Controls.VPanel>("ItemGroup");
            this.Message = this.GetControl<Galbenia.Windows.Controls.Label>("Message");
            this.Confirm = this.GetControl<GraspControls.GraspButton>("Confirm");
            var action = (FrmGoodsPriceDefSetAction)this.Action;
			this.Confirm.Click+= new EventHandler(action.DoConfirm);
        }
    }
}
