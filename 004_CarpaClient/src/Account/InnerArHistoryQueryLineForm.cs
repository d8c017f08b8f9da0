/*
 * Connects a form with two text labels, a grid and one button to the handlers of its action
 * object. InitializeAction looks up each control by its string name, casts the form's Action to
 * InnerArHistoryQueryLineAction and subscribes that action's methods. Both a grid double-click and
 * the button lead to the same doShowDetail handler.
 */
#pragma warning disable 1591

namespace CarpaClient.Account
{
    
    
    /// <summary>
    /// InnerArHistoryQueryLineForm
    /// </summary>
    public class InnerArHistoryQueryLineForm : Galbenia.Windows.Controls.Form
    {
        
        #pragma warning disable 0169, 1591
        
        #line 10 "Account/InnerArHistoryQueryLineForm.xwt"
        /// <summary>
        /// Each field name matches its GetControl key in InitializeAction. The fields stay null
        /// until that method has run.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel enddate;
        #line default
        #line hidden
        
        #line 12 "Account/InnerArHistoryQueryLineForm.xwt"
        internal Galbenia.Windows.Controls.TextLabel repLabel;
        #line default
        #line hidden
        
        #line 17 "Account/InnerArHistoryQueryLineForm.xwt"
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        #pragma warning restore 0169, 1591
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.enddate = this.GetControl<Galbenia.Windows.Controls.TextLabel>("enddate");
            this.repLabel = this.GetControl<Galbenia.Windows.Controls.TextLabel>("repLabel");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            global::CarpaClient.Account.InnerArHistoryQueryLineAction action = ((global::CarpaClient.Account.InnerArHistoryQueryLineAction)(this.Action));
            // The double-click and the button share doShowDetail, so details open through the same
            // code from either path.
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            __button1.Click += new System.EventHandler(action.doShowDetail);
        }
        
        public InnerArHistoryQueryLineForm()
        {
        }
    }
}

#pragma warning restore 1591
