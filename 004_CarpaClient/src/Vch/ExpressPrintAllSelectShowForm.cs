/*
 * Shows a grid with a single confirming button. InitializeAction stores the grid in a field and
 * routes the generated __button1's Click to ExpressPrintAllSelectShowAction's doYes.
 */
namespace CarpaClient.Vch {
    
    
    /// <summary>
    /// ExpressPrintAllSelectShowForm
    /// </summary>
    public class ExpressPrintAllSelectShowForm : global::Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Control grid
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWGrid grid;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            //------------------------------------------------------------------
            //获取动作。动作名称取自页面中的动作编号。
            //------------------------------------------------------------------
            this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");

            //------------------------------------------------------------------
            //关联动作与控件
            //------------------------------------------------------------------
            global::Galbenia.Windows.Controls.Button btnYes = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			ExpressPrintAllSelectShowAction action = (ExpressPrintAllSelectShowAction) this.Action;
            // The grid gets no events here, so clicking this button is the only path into the
            // action from this method.
            btnYes.Click += action.doYes;
        }
    }
}
