/*
 * Connects a selector edit, a grid and two buttons to BtypeCreditCopyAction. After the controls
 * are fetched by name, a change in the Stype selector calls doStypeChange, the first button calls
 * showFilter and the second calls save.
 */
#pragma warning disable 1591

namespace CarpaClient.Base
{
    
    
    /// <summary>
    /// BtypeCreditCopyForm
    /// </summary>
    public class BtypeCreditCopyForm : Galbenia.Windows.Controls.Form
    {
        
        #pragma warning disable 0169, 1591
        
        #line 6 "BtypeCredit/BtypeCreditCopyForm.xwt"
        internal Galbenia.Windows.Controls.XWSelectorEdit Stype;
        #line default
        #line hidden
        
        #line 10 "BtypeCredit/BtypeCreditCopyForm.xwt"
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        #pragma warning restore 0169, 1591
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.Stype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stype");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            // If Action is not a BtypeCreditCopyAction, this explicit cast throws
            // InvalidCastException before any handler is bound.
            global::CarpaClient.Base.BtypeCreditCopyAction action = ((global::CarpaClient.Base.BtypeCreditCopyAction)(this.Action));
            // Only Stype has a change handler; the grid gets none here.
            this.Stype.Change += new System.EventHandler(action.doStypeChange);
            __button1.Click += new System.EventHandler(action.showFilter);
            __button2.Click += new System.EventHandler(action.save);
        }
        
        public BtypeCreditCopyForm()
        {
        }
    }
}

#pragma warning restore 1591
