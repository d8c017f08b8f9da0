/*
 * Connects the WLAanalyse filter inputs and result grid to WLAanalyseAction. InitializeAction
 * loads the start and end dates, Branch, sBtype, Filter, the two include check boxes and the grid
 * into internal fields, which other code in the assembly can read. Four buttons are held only as
 * locals and are wired to ShowData, ChangeLimitTotal, ShowDetail and CheckAccount. No filter
 * control gets a handler here, so changing a filter reaches the action only when one of the
 * buttons is clicked.
 */
namespace CarpaClient.Account
{
    using Galbenia.Windows.Controls;
    
    
    public class WLAanalyseForm : Galbenia.Windows.Controls.Form
    {
#region This part of the code is maintained by the designer and should not be modified manually.
        internal Galbenia.Windows.Controls.DateEdit startdate;
        
        internal Galbenia.Windows.Controls.DateEdit enddate;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        
        internal Galbenia.Windows.Controls.DropDownEdit Filter;
        
        internal Galbenia.Windows.Controls.CheckBox includeYS;
        
        internal Galbenia.Windows.Controls.CheckBox includeYF;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            // Each lookup is keyed by a string that has to match the control's name and its type
            // argument; the compiler does not check that string, so a rename in the layout breaks
            // only at run time.
            this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.Branch = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            this.sBtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            this.Filter = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Filter");
            this.includeYS = this.GetControl<Galbenia.Windows.Controls.CheckBox>("includeYS");
            this.includeYF = this.GetControl<Galbenia.Windows.Controls.CheckBox>("includeYF");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button __button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            // Action is cast once and the result is reused, so all four subscriptions target the
            // same action instance.
            WLAanalyseAction action = ((WLAanalyseAction)(this.Action));
            __button1.Click += new System.EventHandler(action.ShowData);
            __button2.Click += new System.EventHandler(action.ChangeLimitTotal);
            __button3.Click += new System.EventHandler(action.ShowDetail);
            // CheckAccount is the last handler attached; the order of the subscriptions has no
            // effect, since each button raises only its own Click.
            __button4.Click += new System.EventHandler(action.CheckAccount);
        }
#endregion
    }
}
