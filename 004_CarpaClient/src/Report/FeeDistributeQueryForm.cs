/*
 * Resolves a QueryType radio list and a Comfirm button, and sends the button's Click to
 * FeeDistributeQueryAction.DoOKClick.
 */
namespace CarpaClient.Report {
    
    
    /// <summary>
    /// FeeDistributeQueryForm 的 Controls Layer 。
    /// </summary>
    public class FeeDistributeQueryForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.RadioButtonList QueryType;
        
        internal GraspControls.GraspButton Comfirm;

        /// <summary>
        /// 初始化 FeeDistributeQueryForm的 Action 。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.QueryType = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("QueryType");
            this.Comfirm = this.GetControl<GraspControls.GraspButton>("Comfirm");
            FeeDistributeQueryAction action = ((FeeDistributeQueryAction)(this.Action));
            // QueryType gets no Change handler, so picking an option raises nothing here;
            // Comfirm's Click is the single subscription.
            this.Comfirm.Click += new System.EventHandler(action.DoOKClick);
        }
    }
}
