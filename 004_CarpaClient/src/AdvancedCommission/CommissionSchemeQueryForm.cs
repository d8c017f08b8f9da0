/*
 * Builds the commission scheme query form. Fifteen controls are looked up by name and stored in
 * internal fields: a report label, the scheme panel with its grid and buttons, text and selector
 * inputs, and two drop-downs. The only event bound sends btnOk clicks to
 * CommissionSchemeQueryAction.doConfirm. Any use of the input values therefore goes through these
 * fields, not through events bound here.
 */
using System;

namespace CarpaClient.AdvancedCommission
{
    public class CommissionSchemeQueryForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.Label lblReport;
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        /// <summary>
        /// SchemeName and Comment are text edits, while Subsite, CommissionRule and ReferencePlan
        /// are selector edits. Each lookup below passes the same type as its field, so changing a
        /// control's kind means changing both the field and its lookup.
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit SchemeName;
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        internal Galbenia.Windows.Controls.XWSelectorEdit CommissionRule;
        internal Galbenia.Windows.Controls.XWSelectorEdit ReferencePlan;
        internal Galbenia.Windows.Controls.TextEdit Comment;
        /// <summary>
        /// BillState and UseState are drop-down edits, so their lookups pass DropDownEdit as the
        /// type argument.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit BillState;
        internal Galbenia.Windows.Controls.DropDownEdit UseState;
        internal Galbenia.Windows.Controls.Button defaultScheme;
        internal Galbenia.Windows.Controls.Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.lblReport = this.GetControl<Galbenia.Windows.Controls.Label>("lblReport");
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.SchemeName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("SchemeName");
            this.Subsite = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.CommissionRule = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("CommissionRule");
            this.ReferencePlan = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ReferencePlan");
            this.Comment = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Comment");
            this.BillState = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("BillState");
            this.UseState = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("UseState");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // btnOk is looked up last, after all input controls, and it is the only control that
            // receives a handler in this method.
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");

            CommissionSchemeQueryAction act = (CommissionSchemeQueryAction)this.Action;
            this.btnOk.Click += new EventHandler(act.doConfirm);
        }
    }
}
