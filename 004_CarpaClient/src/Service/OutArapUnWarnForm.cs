/*
 * Looks up a title label, a grid and two buttons by name. btnReset's Click calls doReset and
 * btnDelay's Click calls doDelay on OutArapUnWarnAction. The label and grid are only stored in
 * fields; no handler is attached to them here.
 */
#pragma warning disable 1591

namespace CarpaClient.Service
{
    
    
    /// <summary>
    /// OutArapUnWarnForm
    /// </summary>
    public class OutArapUnWarnForm : global::Galbenia.Windows.Controls.Form
    {
        
        internal global::Galbenia.Windows.Controls.Label tableTitle;
        
        internal global::Galbenia.Windows.Controls.XWGrid grid;
        
        internal global::Galbenia.Windows.Controls.Button btnReset;
        
        internal global::Galbenia.Windows.Controls.Button btnDelay;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.tableTitle = this.GetControl<global::Galbenia.Windows.Controls.Label>("tableTitle");
            this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnReset = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnReset");
            this.btnDelay = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnDelay");
            // A direct cast: an Action of another type throws InvalidCastException before either
            // button is wired.
            OutArapUnWarnAction __action = ((OutArapUnWarnAction)(this.Action));
            this.btnReset.Click += __action.doReset;
            this.btnDelay.Click += __action.doDelay;
        }
    }
}

#pragma warning restore 1591
