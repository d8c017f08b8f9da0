/*
 * Builds a query condition form with two ways of choosing a range: a year plus begin and end
 * drop-downs selected with rdoFperiod, or a start and end date selected with rdoDate.
 * InitializeAction looks up each named control, stores it in an internal field, casts the form's
 * Action to F_B_ConditionAction and routes events to it. Each input gets its own handler except
 * the two date edits, which share one. The scheme panel, grid and scheme buttons are fetched but
 * get no handlers in this method.
 */
namespace CarpaClient.AC
{
    
    
    public class F_B_ConditionForm : Galbenia.Windows.Controls.Form
    {
        
        /// <summary>
        /// FMonth is a hidden field with no event wired here; other code reads or sets it through
        /// this internal field.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField FMonth;
        
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        
        internal Galbenia.Windows.Controls.Button delectScheme;
        
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit StypeId;
        
        internal Galbenia.Windows.Controls.DropDownEdit Fyear;
        
        internal Galbenia.Windows.Controls.RadioButton rdoFperiod;
        
        internal Galbenia.Windows.Controls.DropDownEdit dropFBegin;
        
        internal Galbenia.Windows.Controls.DropDownEdit dropFEnd;
        
        internal Galbenia.Windows.Controls.RadioButton rdoDate;
        
        internal Galbenia.Windows.Controls.DateEdit startDate;
        
        internal Galbenia.Windows.Controls.DateEdit endDate;
        
        internal Galbenia.Windows.Controls.Button defaultScheme;
        
        internal Galbenia.Windows.Controls.Button btnOk;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.FMonth = this.GetControl<Galbenia.Windows.Controls.HiddenField>("FMonth");
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.StypeId = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StypeId");
            this.Fyear = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Fyear");
            this.rdoFperiod = this.GetControl<Galbenia.Windows.Controls.RadioButton>("rdoFperiod");
            this.dropFBegin = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("dropFBegin");
            this.dropFEnd = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("dropFEnd");
            this.rdoDate = this.GetControl<Galbenia.Windows.Controls.RadioButton>("rdoDate");
            this.startDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startDate");
            this.endDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("endDate");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            F_B_ConditionAction imp = ((F_B_ConditionAction)(this.Action));
            this.StypeId.Change += imp.doStypeChange;
            this.Fyear.Change += imp.doFyearChange;
            // The two radio buttons are wired on Click rather than Change, so their handlers run
            // when the user clicks one of them.
            this.rdoFperiod.Click += imp.rdoQCheck;
            this.dropFBegin.Change += imp.doQStarChange;
            this.dropFEnd.Change += imp.doQEndChange;
            this.rdoDate.Click += imp.rdoDCheck;
            // Both date edits share doDateChange, so that handler runs on a change to either end
            // of the range. The subscription alone does not tell it which edit fired.
            this.startDate.Change += imp.doDateChange;
            this.endDate.Change += imp.doDateChange;
            // btnOk is the only button given a handler here; saveAsScheme, delectScheme and
            // defaultScheme get none in this method.
            this.btnOk.Click += imp.doConfirm;
        }
    }
}
