/*
 * Binds a condition form's controls to fields: a hidden field, report label, scheme panel, scheme
 * grid, scheme buttons, date range, panel and two selectors. It then attaches exactly one handler,
 * btnOk's Click, to CommissionBpConditionAction.doConfirm. The scheme controls are bound here but
 * receive no subscription in this method. The cast and the subscription come straight after the
 * lookups, and no Loading handler is wired.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;


namespace CarpaClient.Commission {
    public class CommissionBpConditionForm : Form {
        #region Attoris generated props//GEN-BEGIN:props
        internal Galbenia.Windows.Controls.HiddenField pcid;
        internal Galbenia.Windows.Controls.Label lblReport;
        /// <summary>
        /// schemePanel, SchemeGrid, saveAsScheme, delectScheme, showScheme and defaultScheme are
        /// the same group that Js_CommissionConditionInputForm and LogFilterForm bind under the
        /// same names and types.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        /// <summary>
        /// showScheme is a SpeedButton, while the other scheme buttons are plain Button.
        /// </summary>
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        /// <summary>
        /// StartDate and EndDate are capitalised here, unlike the startdate and enddate of other
        /// forms. Each GetControl string follows the form's own spelling, so the two cannot be
        /// swapped.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit StartDate;
        internal Galbenia.Windows.Controls.DateEdit EndDate;
        internal Galbenia.Windows.Controls.HPanel HSType;
        /// <summary>
        /// This form names its selectors selectptypecategory and ptype.
        /// Js_CommissionConditionInputForm uses ptypecategory and ptypeFullName for its selectors.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit selectptypecategory;
        internal Galbenia.Windows.Controls.XWSelectorEdit ptype;
        internal Galbenia.Windows.Controls.Button defaultScheme;
        internal Galbenia.Windows.Controls.Button btnOk;
        #endregion Attoris generated props//GEN-END:props


        #region Attoris generated code//GEN-BEGIN:code

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.pcid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("pcid");
            this.lblReport = base.GetControl<Galbenia.Windows.Controls.Label>("lblReport");
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.StartDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("StartDate");
            this.EndDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("EndDate");
            this.HSType = base.GetControl<Galbenia.Windows.Controls.HPanel>("HSType");
            this.selectptypecategory = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("selectptypecategory");
            this.ptype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptype");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");

            // The cast throws InvalidCastException if Action is not a CommissionBpConditionAction.
            var action = (CommissionBpConditionAction)this.Action;
            // The confirm button here is the field btnOk, not an unnamed local, so the action can
            // also reach it through the form.
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }

        #endregion Attoris generated code//GEN-END:code
    }
}
