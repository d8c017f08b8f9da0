/*
 * Binds an input form to PriceProtectCxInputAction. It fetches a scheme panel with a grid and four
 * scheme buttons, plus a panel with a selector edit and further controls. Only __button1 is given
 * a handler, which is doConfirm.
 */
#pragma warning disable 1591

namespace CarpaClient.PriceProtect {
    
    
    /// <summary>
    /// PriceProtectCxInputForm
    /// </summary>
    public class PriceProtectCxInputForm : global::Galbenia.Windows.Controls.Form {
        
        internal global::Galbenia.Windows.Controls.VPanel schemePanel;
        
        /// <summary>
        /// SchemeGrid is a plain DataGrid, not the XWGrid used by most grid forms here.
        /// </summary>
        internal global::Galbenia.Windows.Controls.DataGrid SchemeGrid;
        
        internal global::Galbenia.Windows.Controls.Button saveAsScheme;
        
        internal global::Galbenia.Windows.Controls.Button delectScheme;
        
        internal global::Galbenia.Windows.Controls.SpeedButton showScheme;
        
        internal global::Galbenia.Windows.Controls.HPanel stypePanel;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        
        internal global::Galbenia.Windows.Controls.RadioButton r1;
        
        internal global::Galbenia.Windows.Controls.RadioButton r2;
        
        internal global::Galbenia.Windows.Controls.Button defaultScheme;
        
        /// <summary>
        /// InitializeAction
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.schemePanel = this.GetControl<global::Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<global::Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            // saveAsScheme, delectScheme, showScheme and defaultScheme get no handler in this
            // method. Because they are internal fields, other code in the assembly can still reach
            // them.
            this.saveAsScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<global::Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.stypePanel = this.GetControl<global::Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.r1 = this.GetControl<global::Galbenia.Windows.Controls.RadioButton>("r1");
            this.r2 = this.GetControl<global::Galbenia.Windows.Controls.RadioButton>("r2");
            this.defaultScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("defaultScheme");
            global::Galbenia.Windows.Controls.Button @__button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            // The cast throws if Action is not a PriceProtectCxInputAction, and the cast result is
            // used only for the single subscription below.
            PriceProtectCxInputAction @__binder = ((PriceProtectCxInputAction)(this.Action));
            // doConfirm is the only path from this form into the action that this method sets up.
            @__button1.Click += new global::System.EventHandler(@__binder.doConfirm);
        }
    }
}
#pragma warning restore 1591
