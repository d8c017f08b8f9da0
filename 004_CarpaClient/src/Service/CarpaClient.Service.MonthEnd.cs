/*
 * Binds date, name and type controls plus a results grid to fields, then connects three events to
 * the form's MonthEndAction. Those events are a change of the SType selector, a click on the
 * unnamed "__button1" button and a click on BackDele. The two hidden date fields, the two labels,
 * the date and name editors and the grid get no handlers here, so they are reachable only through
 * their fields.
 */
namespace CarpaClient.Service {
    
    
    public class MonthEndForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField hStartDate;
        
        internal Galbenia.Windows.Controls.HiddenField hEndDate;
        
        internal Galbenia.Windows.Controls.Label lastEnd;
        
        internal Galbenia.Windows.Controls.Label startDate;
        
        internal Galbenia.Windows.Controls.DateEdit endDate;
        
        internal Galbenia.Windows.Controls.TextEdit monthName;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit SType;
        
        internal Galbenia.Windows.Controls.Button BackDele;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.hStartDate = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hStartDate");
            this.hEndDate = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hEndDate");
            this.lastEnd = base.GetControl<Galbenia.Windows.Controls.Label>("lastEnd");
            this.startDate = base.GetControl<Galbenia.Windows.Controls.Label>("startDate");
            this.endDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("endDate");
            this.monthName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("monthName");
            this.SType = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("SType");
            // This button is looked up mid-sequence but kept only in a local, so its Click
            // subscription below is its sole use. The position of the lookup does not matter as
            // long as it comes before that subscription.
            Galbenia.Windows.Controls.Button _ButtonButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.BackDele = base.GetControl<Galbenia.Windows.Controls.Button>("BackDele");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            MonthEndAction _action = ((MonthEndAction)(this.Action));
            this.SType.Change += new System.EventHandler(_action.OnSTypeChanged);
            _ButtonButton.Click += new System.EventHandler(_action.doConfirm);
            // BackDele and "__button1" route to different handlers, doDelete and doConfirm, so the
            // two buttons share no logic through this wiring.
            this.BackDele.Click += new System.EventHandler(_action.doDelete);
        }
    }
}
