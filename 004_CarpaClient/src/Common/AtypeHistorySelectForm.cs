/*
 * Binds a panel, a type selector and a radio button list, then sends the selector's Change event
 * to doStypeChange and the __button1 click to doConfirm on AtypeHistorySelectAction.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;


namespace CarpaClient.Common {
    public class AtypeHistorySelectForm : Form {
        #region Attoris generated props//GEN-BEGIN:props
        internal Galbenia.Windows.Controls.HPanel stype;
        internal Galbenia.Windows.Controls.XWSelectorEdit StypeName;
        internal Galbenia.Windows.Controls.RadioButtonList radbtnlist;
        #endregion Attoris generated props//GEN-END:props


        #region Attoris generated code//GEN-BEGIN:code

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.stype = base.GetControl<Galbenia.Windows.Controls.HPanel>("stype");
            this.StypeName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StypeName");
            this.radbtnlist = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("radbtnlist");
            var __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");

            // The cast throws InvalidCastException unless Action is an AtypeHistorySelectAction.
            var action = (AtypeHistorySelectAction)this.Action;





            // StypeName's Change is the only input event wired in this method. No handler is
            // attached to radbtnlist here.
            this.StypeName.Change += new System.EventHandler(action.doStypeChange);
            __button1.Click += new System.EventHandler(action.doConfirm);
        }

        #endregion Attoris generated code//GEN-END:code
    }
}
