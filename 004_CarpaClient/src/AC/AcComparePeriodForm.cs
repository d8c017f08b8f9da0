/*
 * Binds the form's named controls to typed fields and sends its one button click to the paired
 * action object. InitializeAction does every lookup first and only then casts Action and attaches
 * the handler, so all fields are already set before any click can reach doView.
 */
#pragma warning disable 1591

namespace CarpaClient.AC {
    
    
    public class AcComparePeriodForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.TextLabel branch;
        
        internal Galbenia.Windows.Controls.TextLabel atypeid;
        
        internal Galbenia.Windows.Controls.TextLabel currency;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.branch = this.GetControl<Galbenia.Windows.Controls.TextLabel>("branch");
            this.atypeid = this.GetControl<Galbenia.Windows.Controls.TextLabel>("atypeid");
            this.currency = this.GetControl<Galbenia.Windows.Controls.TextLabel>("currency");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            // The button is held only in a local, so this subscription is its sole link to code;
            // the string must match the control's name in the layout exactly.
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            CarpaClient.AC.AcComparePeriodAction action = ((CarpaClient.AC.AcComparePeriodAction)(this.Action));
            __button1.Click += new System.EventHandler(action.doView);
        }
    }
}

#pragma warning restore 1591
