/*
 * Sets up a price-level form. InitializeAction fetches the merchantname text editor and the
 * pricelevel drop-down into fields, then attaches UpdatePriceLevelAction's DoOk to the generated
 * __button1.
 */
namespace CarpaClient.Belvovel {
    
    
    /// <summary>
    /// UpdatePriceLevelForm
    /// </summary>
    public class UpdatePriceLevelForm : global::Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Control merchantname
        /// </summary>
        internal global::Galbenia.Windows.Controls.TextEdit merchantname;
        
        /// <summary>
        /// Control pricelevel
        /// </summary>
        internal global::Galbenia.Windows.Controls.DropDownEdit pricelevel;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            //------------------------------------------------------------------
            //获取动作。动作名称取自页面中的动作编号。
            //------------------------------------------------------------------
            this.merchantname = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("merchantname");
            this.pricelevel = this.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("pricelevel");

            //------------------------------------------------------------------
            //关联动作与控件
            //------------------------------------------------------------------
            global::Galbenia.Windows.Controls.Button btnOk = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			// If this.Action is of another type, the cast throws InvalidCastException before DoOk
			// is attached, so the OK button would have no handler.
			UpdatePriceLevelAction action = (UpdatePriceLevelAction) this.Action;
            // DoOk must match the Click event's delegate signature. The OK button is held only in
            // a local, so this subscription is its only use here.
            btnOk.Click += action.DoOk;
        }
    }
}
