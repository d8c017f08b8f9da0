/*
 * Binds a small form to SelectPriceProtectorAction. Four hidden fields and a panel are looked up,
 * and the only handler wired is __button1's click to doConfirm.
 */
#pragma warning disable 1591

namespace CarpaClient.PriceProtect {
    
    
    /// <summary>
    /// SelectPriceProtectorForm
    /// </summary>
    public class SelectPriceProtectorForm : global::Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// The hidden fields get no handler. Because they are internal fields, other code in the
        /// assembly can reach them.
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField OldTotal;
        
        internal global::Galbenia.Windows.Controls.HiddenField holdprice;
        
        internal global::Galbenia.Windows.Controls.HiddenField hnewprice;
        
        internal global::Galbenia.Windows.Controls.HiddenField ljtotal;
        
        internal global::Galbenia.Windows.Controls.HPanel StypePanel;
        
        /// <summary>
        /// InitializeAction
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.OldTotal = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("OldTotal");
            this.holdprice = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("holdprice");
            this.hnewprice = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("hnewprice");
            this.ljtotal = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("ljtotal");
            this.StypePanel = this.GetControl<global::Galbenia.Windows.Controls.HPanel>("StypePanel");
            global::Galbenia.Windows.Controls.Button @__button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            // If Action is not a SelectPriceProtectorAction, the cast throws and no handler is
            // attached.
            SelectPriceProtectorAction @__binder = ((SelectPriceProtectorAction)(this.Action));
            @__button1.Click += new global::System.EventHandler(@__binder.doConfirm);
        }
    }
}
#pragma warning restore 1591
