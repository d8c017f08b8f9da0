/*
 * Resolves a panel, the etype and dtype selectors and the number and summary text editors, then
 * routes the OK button's Click to ModifyBillAction.DoOK.
 */
namespace CarpaClient.Report {
    
    
    /// <summary>
    /// ModifyBillForm 的 Controls Layer 。
    /// </summary>
    public class ModifyBillForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.VPanel BaseTypePanel;
        
        internal GraspControls.GraspXWSelectorEdit etype;
        
        internal GraspControls.GraspXWSelectorEdit dtype;
        
        internal GraspControls.GraspTextEdit number;
        
        internal GraspControls.GraspTextEdit summary;

        /// <summary>
        /// 初始化 ModifyBillForm的 Action 。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.BaseTypePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("BaseTypePanel");
            this.etype = this.GetControl<GraspControls.GraspXWSelectorEdit>("etype");
            this.dtype = this.GetControl<GraspControls.GraspXWSelectorEdit>("dtype");
            this.number = this.GetControl<GraspControls.GraspTextEdit>("number");
            this.summary = this.GetControl<GraspControls.GraspTextEdit>("summary");
            // The OK button lives only in a local named __graspOkButton1; after this method it is
            // reachable only through its DoOK subscription.
            GraspControls.GraspOkButton __graspOkButton1 = this.GetControl<GraspControls.GraspOkButton>("__graspOkButton1");
            // None of the four editors gets a Change handler; the cast throws InvalidCastException
            // if Action is not a ModifyBillAction.
            ModifyBillAction action = ((ModifyBillAction)(this.Action));
            __graspOkButton1.Click += new System.EventHandler(action.DoOK);
        }
    }
}
