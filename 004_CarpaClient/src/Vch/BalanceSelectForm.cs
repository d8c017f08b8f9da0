/*
 * Shows a selection grid. A row double-click runs BalanceSelectAction's selectCode, and the
 * generated __button1 runs doConfirm.
 */
namespace CarpaClient.Vch {
    
    
    /// <summary>
    /// BalanceSelectForm
    /// </summary>
    public class BalanceSelectForm : global::Galbenia.Windows.Controls.Form {
        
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
            global::Galbenia.Windows.Controls.Button btnOk = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			BalanceSelectAction action = (BalanceSelectAction) this.Action;
            // Double-click and the button use different handlers, so choosing a row by
            // double-click does not go through doConfirm's subscription.
            this.grid.RowDoubleClick += action.selectCode;
            btnOk.Click += action.doConfirm;
        }
    }
}
