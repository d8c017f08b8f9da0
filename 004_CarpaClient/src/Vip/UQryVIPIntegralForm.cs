/*
 * Wires a VIP integral query form. Branch, sOtype and vipcardno selectors, a grid and a detail
 * button are looked up by name. The search button then calls doStat and btnMx calls doShowBill on
 * UQryVIPIntegralAction. Only the two buttons get handlers; the selectors and grid are just stored
 * in fields.
 */
#pragma warning disable 1591

namespace CarpaClient.Vip
{
    
    
    /// <summary>
    /// UQryVIPIntegralForm
    /// </summary>
    public class UQryVIPIntegralForm : global::Galbenia.Windows.Controls.Form
    {
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Branch;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit sOtype;
        
        /// <summary>
        /// vipcardno is an XWSelectorEdit like Branch and sOtype, not a free TextEdit.
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit vipcardno;
        
        internal global::Galbenia.Windows.Controls.XWGrid grid;
        
        internal global::Galbenia.Windows.Controls.Button btnMx;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.Branch = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            this.sOtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("sOtype");
            this.vipcardno = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("vipcardno");
            global::Galbenia.Windows.Controls.Button __button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnMx = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnMx");
            // A direct cast: an Action of another type throws InvalidCastException before either
            // button is wired.
            UQryVIPIntegralAction __action = ((UQryVIPIntegralAction)(this.Action));
            __button1.Click += __action.doStat;
            this.btnMx.Click += __action.doShowBill;
        }
    }
}

#pragma warning restore 1591
