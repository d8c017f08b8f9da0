/*
 * Sets up a commission report query form. The scheme panel and grid, the scheme buttons, a date
 * range, a stype panel and a selector are all looked up by name and stored in internal fields.
 * Only one event is wired here: the click of the local "__button1" goes to
 * CommissionReportQueryAction.doConfirm. The scheme buttons and date editors have no handler
 * attached in this method.
 */
using System;

namespace CarpaClient.AdvancedCommission
{
    public class CommissionReportQueryForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.DateEdit startDate;
        internal Galbenia.Windows.Controls.DateEdit endDate;
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.Button defaultScheme;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method rather than stopping inside
        /// it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.startDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startDate");
            this.endDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("endDate");
            this.stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // This button has no field. It is fetched into a local only so that its click can be
            // hooked below.
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");

            // The cast requires the form's Action to be a CommissionReportQueryAction. Any other
            // type throws InvalidCastException before the handler is attached.
            CommissionReportQueryAction act = (CommissionReportQueryAction)this.Action;
            button1.Click += new EventHandler(act.doConfirm);
        }
    }
}
