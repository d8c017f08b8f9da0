/*
 * Prepares a date-range condition form. InitializeAction fetches the startdate and enddate editors
 * and the yapibtype selector into fields, then routes the confirm button's Click to the action's
 * doConfirm.
 */
namespace CarpaClient.Belvovel {
    
    
    /// <summary>
    /// BelvovelSaleBackLoadConditionForm
    /// </summary>
    public class BelvovelSaleBackLoadConditionForm : global::Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Control startdate
        /// </summary>
        internal global::Galbenia.Windows.Controls.DateEdit startdate;
        
        /// <summary>
        /// Control enddate
        /// </summary>
        internal global::Galbenia.Windows.Controls.DateEdit enddate;
        
        /// <summary>
        /// Control yapibtype
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit yapibtype;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            //------------------------------------------------------------------
            //获取动作。动作名称取自页面中的动作编号。
            //------------------------------------------------------------------
            this.startdate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("enddate");
            // The three editors are kept in fields, but the confirm button lives only in a local
            // because it is used here just to attach the handler.
            this.yapibtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("yapibtype");

            //------------------------------------------------------------------
            //关联动作与控件
            //------------------------------------------------------------------
            global::Galbenia.Windows.Controls.Button btnConfirm = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			// If the form's action is not a BelvovelSaleBackLoadConditionAction, this cast throws
			// and the confirm button stays unwired.
			BelvovelSaleBackLoadConditionAction action = (BelvovelSaleBackLoadConditionAction) this.Action;
            // __button1 is a generated id, so the local name btnConfirm is the only hint at its
            // role. If the buttons were renumbered, this line would wire doConfirm to a different
            // button.
            btnConfirm.Click += action.doConfirm;
        }
    }
}
