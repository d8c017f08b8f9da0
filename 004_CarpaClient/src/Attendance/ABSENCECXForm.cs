/*
 * Fetches this form's start and end date labels, its type label and its grid into fields, and
 * attaches its single button's click to ABSENCECXAction.doGridPagerRefresh. The grid itself gets
 * no handler here.
 */
#pragma warning disable 1591

namespace CarpaClient.Attendance {
    
    public class ABSENCECXForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.Label startdate;
        
        internal Galbenia.Windows.Controls.Label enddate;
        
        internal Galbenia.Windows.Controls.TextLabel stype;
        
        internal Galbenia.Windows.Controls.XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.stype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // Casting Action to ABSENCECXAction throws InvalidCastException if the form was given
            // an action of another type.
            ABSENCECXAction __action = ((ABSENCECXAction)(this.Action));
            __button1.Click += new System.EventHandler(__action.doGridPagerRefresh);
        }
    }
}

#pragma warning restore 1591
