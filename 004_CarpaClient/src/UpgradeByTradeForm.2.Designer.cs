namespace CarpaClient {
    using System;
    using Galbenia.Windows.Controls;
    using GraspControls;
    
    
    public partial class UpgradeByTradeForm : Form {
        
        /// <summary>
        /// 控件 Trade
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit Trade;
        
        /// <summary>
        /// 控件 Upload
        /// </summary>
        internal GraspButton Upload;
        
        /// <summary>
        /// 初始化设计器生成的控件。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.Trade = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Trade");
            this.Upload = this.GetControl<GraspControls.GraspButton>("Upload");
            var action = (UpgradeByTradeAction)this.Action;
            this.Upload.Click+= new EventHandler(action.DoUpload);
        }
    }
}
