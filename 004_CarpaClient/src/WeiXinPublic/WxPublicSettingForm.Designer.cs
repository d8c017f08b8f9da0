namespace CarpaClient.WeiXinPublic {
    using Galbenia.Windows.Controls;
    using GraspControls;
    
    
    public partial class WxPublicSettingForm : Form {
        
        /// <summary>
        /// 初始化设计器生成的控件。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            var action = (WxPublicSettingAction)this.Action;
        }
    }
}
