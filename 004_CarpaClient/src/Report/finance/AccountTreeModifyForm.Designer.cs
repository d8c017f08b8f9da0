namespace CarpaClient.Report.finance {
    using System;
    using Galbenia.Windows.Controls;
    using GraspControls;
    
    public partial class AccountTreeModifyForm : Form {
        
        /// <summary>
        /// 控件 PageTitle
        /// </summary>
        internal Galbenia.Windows.Controls.Label PageTitle;
        
        /// <summary>
        /// 控件 Panel
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel Panel;
        
        /// <summary>
        /// 控件 OldName
        /// </summary>
        internal Galbenia.Windows.Controls.Label OldName;
        
        /// <summary>
        /// 控件 NewName
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit NewName;
        
        /// <summary>
        /// 初始化设计器生成的控件。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.PageTitle = this.GetControl<Galbenia.Windows.Controls.Label>("PageTitle");
            this.Panel = this.GetControl<Galbenia.Windows.Controls.VPanel>("Panel");
            this.OldName = this.GetControl<Galbenia.Windows.Controls.Label>("OldName");
            this.NewName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("NewName");
            GraspControls.GraspButton __graspButton1 = this.GetControl<GraspControls.GraspButton>("__graspButton1");
            var action = (CarpaClient.finance.AccountTreeModifyAction)this.Action;
			__graspButton1.Click+= new EventHandler(action.DoOK);
        }
    }
}
