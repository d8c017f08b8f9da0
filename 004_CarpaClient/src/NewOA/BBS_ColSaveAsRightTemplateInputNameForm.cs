/*
 * Binds a single text editor and an OK button to BBS_ColSaveAsRightTemplateInputNameAction, so
 * clicking btnOK calls doOK. tpower has no handler of its own.
 */
#pragma warning disable 1591

namespace CarpaClient.NewOA
{
    
    
    /// <summary>
    /// BBS_ColSaveAsRightTemplateInputNameForm
    /// </summary>
    public class BBS_ColSaveAsRightTemplateInputNameForm : Galbenia.Windows.Controls.Form
    {
        
        #pragma warning disable 0169, 1591
        
        #line 6 "DEFAULT_NAME/BBS_ColSaveAsRightTemplateInputNameForm.xwt"
        internal Galbenia.Windows.Controls.TextEdit tpower;
        #line default
        #line hidden
        
        #line 9 "DEFAULT_NAME/BBS_ColSaveAsRightTemplateInputNameForm.xwt"
        internal Galbenia.Windows.Controls.Button btnOK;
        
        #pragma warning restore 0169, 1591
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.tpower = this.GetControl<Galbenia.Windows.Controls.TextEdit>("tpower");
            this.btnOK = this.GetControl<Galbenia.Windows.Controls.Button>("btnOK");
            // An Action of any other type makes this cast throw InvalidCastException before doOK
            // is bound.
            global::CarpaClient.NewOA.BBS_ColSaveAsRightTemplateInputNameAction action = ((global::CarpaClient.NewOA.BBS_ColSaveAsRightTemplateInputNameAction)(this.Action));
            this.btnOK.Click += new System.EventHandler(action.doOK);
        }
        
        /// <summary>
        /// The constructor does no setup; binding happens in InitializeAction.
        /// </summary>
        public BBS_ColSaveAsRightTemplateInputNameForm()
        {
        }
    }
}

#pragma warning restore 1591
