/*
 * Binds a query-input form to its AuditingBillMeKnowInputAction. InitializeAction looks up two
 * groups of controls by name and stores each in an internal field: the scheme controls (panel,
 * grid, and save, delete, show and default buttons) and the filter controls (date range, billtype,
 * stype selector, checkstate). The only event subscribed here is the OK button's click, which goes
 * to doConfirm. Every other control gets no handler in this method, so it acts through its own
 * behaviour or through code that reads these fields.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Auditing
{
    public class AuditingBillMeKnowInputForm : Galbenia.Windows.Controls.Form
    {
        protected override void InitializeAction()
        {
            // All fields are filled before any handler is attached at the end of this method, so a
            // handler that reads them never sees them unset.
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.billtype = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("billtype");
            this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.checkstate = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("checkstate");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // The OK button is held in a local, not a field, so it is reachable here only to
            // attach doConfirm.
            Galbenia.Windows.Controls.OkButton okButton1 = base.GetControl<Galbenia.Windows.Controls.OkButton>("__okButton1");
            // This explicit cast throws InvalidCastException if the form's Action is of another
            // type, so the form and action classes must stay paired.
            AuditingBillMeKnowInputAction action = (AuditingBillMeKnowInputAction)this.Action;
            okButton1.Click += new System.EventHandler(action.doConfirm);
        }

        internal Galbenia.Windows.Controls.VPanel schemePanel;

        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;

        internal Galbenia.Windows.Controls.Button saveAsScheme;

        internal Galbenia.Windows.Controls.Button delectScheme;

        internal Galbenia.Windows.Controls.SpeedButton showScheme;

        internal Galbenia.Windows.Controls.DateEdit startdate;

        internal Galbenia.Windows.Controls.DateEdit enddate;

        internal Galbenia.Windows.Controls.DropDownEdit billtype;

        internal Galbenia.Windows.Controls.HPanel stypePanel;

        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;

        internal Galbenia.Windows.Controls.DropDownEdit checkstate;

        internal Galbenia.Windows.Controls.Button defaultScheme;
    }
}
