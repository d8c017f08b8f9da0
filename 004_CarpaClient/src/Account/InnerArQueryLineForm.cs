/*
 * Connects a label, a grid and one button to the form's action. InitializeAction fetches the
 * controls by name and sends both the grid double-click and the button click to doShowDetail on
 * the action.
 */
#pragma warning disable 1591

namespace CarpaClient.Account
{
    
    
    /// <summary>
    /// InnerArQueryLineForm
    /// </summary>
    public class InnerArQueryLineForm : Galbenia.Windows.Controls.Form
    {
        
        #pragma warning disable 0169, 1591
        
        #line 6 "Account/InnerArQueryLineForm.xwt"
        internal Galbenia.Windows.Controls.Label repLabel;
        #line default
        #line hidden
        
        #line 9 "Account/InnerArQueryLineForm.xwt"
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        #pragma warning restore 0169, 1591
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.repLabel = this.GetControl<Galbenia.Windows.Controls.Label>("repLabel");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The cast targets the action type in the SelneFen.Account namespace, not
            // CarpaClient.Account. An Action of any other type makes this explicit cast throw
            // InvalidCastException before any handler is bound.
            global::SelneFen.Account.InnerArQueryLineAction action = ((global::SelneFen.Account.InnerArQueryLineAction)(this.Action));
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            // The button is held only in a local, but its Click subscription stays in place after
            // this method returns.
            __button1.Click += new System.EventHandler(action.doShowDetail);
        }
        
        public InnerArQueryLineForm()
        {
        }
    }
}

#pragma warning restore 1591
