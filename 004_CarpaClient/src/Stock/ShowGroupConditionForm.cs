/*
 * Holds a single radio-button list. InitializeAction stores the control with id root in a field
 * and attaches no event handlers, so nothing in this method reacts when the choice changes.
 */
namespace CarpaClient.Stock {
    
    
    /// <summary>
    /// ShowGroupConditionForm
    /// </summary>
    public class ShowGroupConditionForm : global::Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Control root
        /// </summary>
        internal global::Galbenia.Windows.Controls.RadioButtonList root;
        
        /// <summary>
        /// Like the other forms' InitializeAction, this is marked as non-user code so that Just My
        /// Code stepping skips it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            //------------------------------------------------------------------
            //获取动作。动作名称取自页面中的动作编号。
            //------------------------------------------------------------------
            this.root = this.GetControl<global::Galbenia.Windows.Controls.RadioButtonList>("root");

            //------------------------------------------------------------------
            //关联动作与控件
            //------------------------------------------------------------------
			ShowGroupConditionAction action = (ShowGroupConditionAction) this.Action;
        }
    }
}
