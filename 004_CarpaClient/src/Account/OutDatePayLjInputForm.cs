/*
 * Binds an input form's hidden field, date range, panel, two selectors and checkbox to fields,
 * then wires the single button, __button1, to OutDatePayLjInputAction.doConfirm. No change event
 * is subscribed on any input in this method, so the only reaction set up here is the confirm
 * click.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;


namespace CarpaClient.Account {
    public class OutDatePayLjInputForm : Form {
        #region Attoris generated props//GEN-BEGIN:props
        internal Galbenia.Windows.Controls.HiddenField btypeall;
        /// <summary>
        /// startdate and enddate are DateEdit inputs here. In the report forms above, the same
        /// names are Label controls.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit billTypeName;
        internal Galbenia.Windows.Controls.CheckBox IncludeQc;
        #endregion Attoris generated props//GEN-END:props


        #region Attoris generated code//GEN-BEGIN:code

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.btypeall = base.GetControl<Galbenia.Windows.Controls.HiddenField>("btypeall");
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.billTypeName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("billTypeName");
            this.IncludeQc = base.GetControl<Galbenia.Windows.Controls.CheckBox>("IncludeQc");
            var __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");

            // The cast throws InvalidCastException if Action is not an OutDatePayLjInputAction.
            var action = (OutDatePayLjInputAction)this.Action;









            // This is the only event subscription in the form.
            __button1.Click += new System.EventHandler(action.doConfirm);
        }

        #endregion Attoris generated code//GEN-END:code
    }
}
