namespace CarpaClient.Report {
    using System;
    using Galbenia.Windows.Controls;
    using GraspControls;
    
    
    public partial class FixedMinusForm : Form {
        
        /// <summary>
        /// 控件 FixedAssetsCode
        /// </summary>
        internal GraspXWSelectorEdit FixedAssetsCode;
        
        /// <summary>
        /// 控件 FixedAssetsName
        /// </summary>
        internal GraspTextEdit FixedAssetsName;
        
        /// <summary>
        /// 控件 Standard
        /// </summary>
        internal GraspTextEdit Standard;
        
        /// <summary>
        /// 控件 Date
        /// </summary>
        internal GraspDateEdit Date;
        
        /// <summary>
        /// 控件 FixedChangeTypeid
        /// </summary>
        internal GraspXWSelectorEdit FixedChangeTypeid;
        
        /// <summary>
        /// 控件 NetValue
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit NetValue;
        
        /// <summary>
        /// 控件 MinusReason
        /// </summary>
        internal GraspTextEdit MinusReason;
        
        /// <summary>
        /// 控件 ShowVoucher
        /// </summary>
        internal GraspButton ShowVoucher;
        
        /// <summary>
        /// 控件 Submit
        /// </summary>
        internal GraspButton Submit;
        
        /// <summary>
        /// 初始化设计器生成的控件。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.FixedAssetsCode = this.GetControl<GraspControls.GraspXWSelectorEdit>("FixedAssetsCode");
            this.FixedAssetsName = this.GetControl<GraspControls.GraspTextEdit>("FixedAssetsName");
            this.Standard = this.GetControl<GraspControls.GraspTextEdit>("Standard");
            this.Date = this.GetControl<GraspControls.GraspDateEdit>("Date");
            this.FixedChangeTypeid = this.GetControl<GraspControls.GraspXWSelectorEdit>("FixedChangeTypeid");
            this.NetValue = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("NetValue");
            this.MinusReason = this.GetControl<GraspControls.GraspTextEdit>("MinusReason");
            this.ShowVoucher = this.GetControl<GraspControls.GraspButton>("ShowVoucher");
            this.Submit = this.GetControl<GraspControls.GraspButton>("Submit");
            var action = (FixedMinusAction)this.Action;
			this.ShowVoucher.Click+= new EventHandler(action.DoShowVoucher);
			this.Submit.Click+= new EventHandler(action.DoOk);
        }
    }
}
