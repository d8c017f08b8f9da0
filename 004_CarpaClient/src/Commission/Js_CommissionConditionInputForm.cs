/*
 * Binds a commission condition form's hidden field, report label, scheme controls, panel and two
 * selectors to fields, then wires only btnOk's Click to
 * Js_CommissionConditionInputAction.doConfirm. The control layout matches
 * CommissionBpConditionForm, except that there is no date range and the hidden field and selectors
 * use different names. Those names are the lookup strings, so they are not interchangeable between
 * the two forms.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;

namespace CarpaClient.Commission {
    public class Js_CommissionConditionInputForm : Form {
        #region Attoris generated props//GEN-BEGIN:props
        /// <summary>
        /// bTypeLx is a HiddenField fetched by name. This method does not read its value.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField bTypeLx;
        internal Galbenia.Windows.Controls.Label lblReport;
        /// <summary>
        /// The scheme panel, grid and buttons are bound under the same names as in the other
        /// condition forms. None of them gets a handler in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.HPanel HSType;
        /// <summary>
        /// ptypecategory and ptypeFullName are both XWSelectorEdit. Their GetControl strings must
        /// match these exact names.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit ptypecategory;
        internal Galbenia.Windows.Controls.XWSelectorEdit ptypeFullName;
        internal Galbenia.Windows.Controls.Button defaultScheme;
        internal Galbenia.Windows.Controls.Button btnOk;
        #endregion Attoris generated props//GEN-END:props


        #region Attoris generated code//GEN-BEGIN:code

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.bTypeLx = base.GetControl<Galbenia.Windows.Controls.HiddenField>("bTypeLx");
            this.lblReport = base.GetControl<Galbenia.Windows.Controls.Label>("lblReport");
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.HSType = base.GetControl<Galbenia.Windows.Controls.HPanel>("HSType");
            this.ptypecategory = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypecategory");
            this.ptypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeFullName");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");

            // The cast throws InvalidCastException unless Action is a
            // Js_CommissionConditionInputAction.
            var action = (Js_CommissionConditionInputAction)this.Action;
            // btnOk's Click is the single event this form subscribes.
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }

        #endregion Attoris generated code//GEN-END:code
    }
}
