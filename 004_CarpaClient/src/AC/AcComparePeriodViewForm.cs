/*
 * Binds a period-comparison view form to its action when the base form calls InitializeAction.
 * Each named control is looked up, stored in an internal field, and then the form's Action is cast
 * to AcComparePeriodViewAction. Only two change events are routed to it: the RadioChart list and
 * the factor drop-down. The title, the three text labels, both panels and the three charts get no
 * handlers here; they are held in fields so that other code in the assembly can reach them.
 */
namespace CarpaClient.AC
{
    
    
    public class AcComparePeriodViewForm : Galbenia.Windows.Controls.Form
    {
        
        internal Galbenia.Windows.Controls.Label lblTitle;
        
        internal Galbenia.Windows.Controls.TextLabel branch;
        
        internal Galbenia.Windows.Controls.TextLabel atypename;
        
        internal Galbenia.Windows.Controls.TextLabel currency;
        
        internal Galbenia.Windows.Controls.HPanel oPie;
        
        internal Galbenia.Windows.Controls.Chart chart;
        
        internal Galbenia.Windows.Controls.HPanel mPie;
        
        internal Galbenia.Windows.Controls.Chart chart1;
        
        internal Galbenia.Windows.Controls.Chart chart2;
        
        internal Galbenia.Windows.Controls.RadioButtonList RadioChart;
        
        internal Galbenia.Windows.Controls.DropDownEdit factor;
        
        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method. Every lookup must run
        /// before the subscriptions below, because subscribing through a field that is still null
        /// would throw.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.lblTitle = this.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.branch = this.GetControl<Galbenia.Windows.Controls.TextLabel>("branch");
            this.atypename = this.GetControl<Galbenia.Windows.Controls.TextLabel>("atypename");
            this.currency = this.GetControl<Galbenia.Windows.Controls.TextLabel>("currency");
            this.oPie = this.GetControl<Galbenia.Windows.Controls.HPanel>("oPie");
            this.chart = this.GetControl<Galbenia.Windows.Controls.Chart>("chart");
            this.mPie = this.GetControl<Galbenia.Windows.Controls.HPanel>("mPie");
            this.chart1 = this.GetControl<Galbenia.Windows.Controls.Chart>("chart1");
            this.chart2 = this.GetControl<Galbenia.Windows.Controls.Chart>("chart2");
            this.RadioChart = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("RadioChart");
            this.factor = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("factor");
            // The cast throws InvalidCastException if Action holds an object of another type, and
            // then neither handler gets attached.
            AcComparePeriodViewAction imp = ((AcComparePeriodViewAction)(this.Action));
            this.RadioChart.Change += imp.doRadioButtonListChange;
            this.factor.Change += imp.doZoomChange;
        }
    }
}
