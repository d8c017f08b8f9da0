/*
 * Displays a grid with a close button. InitializeAction stores both controls in fields and
 * subscribes no events, so no handler of PriceRuleListShowPageAction is reached through this
 * method.
 */
namespace CarpaClient.Vch {
    
    
    /// <summary>
    /// PriceRuleListShowPageForm
    /// </summary>
    public class PriceRuleListShowPageForm : global::Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Control Grid
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWGrid Grid;
        
        /// <summary>
        /// Control btnClose
        /// </summary>
        internal global::Galbenia.Windows.Controls.CloseButton btnClose;
        
        /// <summary>
        /// Marked as non-user code, so Just My Code stepping passes over these two lookups.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            //------------------------------------------------------------------
            //获取动作。动作名称取自页面中的动作编号。
            //------------------------------------------------------------------
            this.Grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("Grid");
            // btnClose is a CloseButton, its own control type, and it gets no Click handler here.
            this.btnClose = this.GetControl<global::Galbenia.Windows.Controls.CloseButton>("btnClose");

            //------------------------------------------------------------------
            //关联动作与控件
            //------------------------------------------------------------------
			PriceRuleListShowPageAction action = (PriceRuleListShowPageAction) this.Action;
        }
    }
}
