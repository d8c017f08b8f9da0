/*
 * Fetches this form's hidden userCode and fullName fields, its start and end date labels, its type
 * label and its grid by name, then hands grid and button events to
 * PerformanceDistributionCXLineAction. The two buttons stay local because only their Click wiring
 * uses them.
 */
#pragma warning disable 1591

namespace CarpaClient.Account {
    
    public class PerformanceDistributionCXLineForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField userCode;
        
        internal Galbenia.Windows.Controls.HiddenField fullName;
        
        internal Galbenia.Windows.Controls.Label startdate;
        
        internal Galbenia.Windows.Controls.Label enddate;
        
        internal Galbenia.Windows.Controls.TextLabel stype;
        
        internal Galbenia.Windows.Controls.XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.userCode = this.GetControl<Galbenia.Windows.Controls.HiddenField>("userCode");
            this.fullName = this.GetControl<Galbenia.Windows.Controls.HiddenField>("fullName");
            this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.stype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            PerformanceDistributionCXLineAction __action = ((PerformanceDistributionCXLineAction)(this.Action));
            // doShowDetail is attached both to row double-click and to the second button's click,
            // so either gesture reaches the same method, and a change to its signature affects
            // both subscriptions.
            this.grid.RowDoubleClick += new System.EventHandler(__action.doShowDetail);
            // RowMouseEnter delivers DataGridRowMouseEnterEventArgs, so doRowMouseEnter must take
            // that argument type, unlike the plain EventHandler methods around it.
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(__action.doRowMouseEnter);
            // Each string passed to GetControl has to match the control's name for these lookups
            // to find it.
            __button1.Click += new System.EventHandler(__action.doFilter);
            __button2.Click += new System.EventHandler(__action.doShowDetail);
        }
    }
}

#pragma warning restore 1591
