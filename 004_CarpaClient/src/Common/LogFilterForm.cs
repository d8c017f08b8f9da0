/*
 * Binds a filter form's scheme panel, scheme grid, scheme buttons and the etypeFullName selector
 * to fields. It then sends EnterPress events from etypeFullName to doEnterPress and the __button1
 * click to doConfirm on LogFilterAction. The scheme controls get no subscription in this method.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common {
    public class LogFilterForm : Form {
        #region Attoris generated props//GEN-BEGIN:props
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        /// <summary>
        /// etypeFullName is the only input on this form with an event wired in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit etypeFullName;
        internal Galbenia.Windows.Controls.Button defaultScheme;
        #endregion Attoris generated props//GEN-END:props


        #region Attoris generated code//GEN-BEGIN:code

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.etypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etypeFullName");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            var __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");

            // The cast throws InvalidCastException if Action is not a LogFilterAction.
            var action = (LogFilterAction)this.Action;





            // EnterPress carries EnterPressEventArgs, so doEnterPress must accept that type. This
            // is the only form in the document that subscribes EnterPress.
            this.etypeFullName.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doEnterPress);
            __button1.Click += new System.EventHandler(action.doConfirm);
        }

        #endregion Attoris generated code//GEN-END:code
    }
}
