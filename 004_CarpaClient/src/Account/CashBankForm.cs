/*
 * Looks up the cash-bank form's branch panel, grid and four buttons by name, then routes each
 * button's Click to a different handler on the form's CashBankAction. The form itself holds no
 * logic. Handlers exist only after InitializeAction has run.
 */
#pragma warning disable 1591

namespace CarpaClient.Account {
    
    
    /// <summary>
    /// CashBankForm
    /// </summary>
    public class CashBankForm : global::Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Kept in a field, unlike the four buttons, which stay local to InitializeAction.
        /// </summary>
        internal global::Galbenia.Windows.Controls.HPanel BranchGroup;
        
        internal global::Galbenia.Windows.Controls.XWGrid CashBankGrid;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.BranchGroup = this.GetControl<global::Galbenia.Windows.Controls.HPanel>("BranchGroup");
            global::Galbenia.Windows.Controls.Button __button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            this.CashBankGrid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("CashBankGrid");
            global::Galbenia.Windows.Controls.Button __button2 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
            global::Galbenia.Windows.Controls.Button __button3 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button3");
            global::Galbenia.Windows.Controls.Button __button4 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button4");
            // This is a direct cast, so if the form's Action is not a CashBankAction it throws
            // InvalidCastException before any button is wired.
            CashBankAction __action = ((CashBankAction)(this.Action));
            __button1.Click += __action.doConfirm;
            __button2.Click += __action.ShowHistory;
            __button3.Click += __action.CompareMonth;
            __button4.Click += __action.Detail;
        }
    }
}

#pragma warning restore 1591
