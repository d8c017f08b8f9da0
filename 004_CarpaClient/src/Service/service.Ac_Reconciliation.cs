/*
 * Fetches a panel, a label and a grid for Ac_ReconciliationForm and casts its Action, attaching no
 * events in this method.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaClient.Controls;


namespace CarpaClient.Service {
    public class Ac_ReconciliationForm : Form {
        internal HPanel stypePanel;
        internal TextLabel stypename;
        internal XWGrid grid;

        #region Initialize Code

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.stypePanel = this.GetControl<HPanel>("stypePanel");
            this.stypename = this.GetControl<TextLabel>("stypename");
            this.grid = this.GetControl<XWGrid>("grid");
            // The cast throws InvalidCastException unless Action is an Ac_ReconciliationAction.
            Ac_ReconciliationAction action_ = (Ac_ReconciliationAction)this.Action;
        }

        #endregion
    }
}
