/*
 * Binds the order-by radio list and the OK button to fields and sends the OK click to
 * DistributingOrderbyAction.doConfirm. No handler is attached to the radio list here, so btnOK's
 * click is the only event this form wires.
 */
#pragma warning disable 1591

namespace CarpaClient.Stat {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using Galbenia.Windows.Controls;


    /// <summary>
    /// DistributingOrderbyForm
    /// </summary>
    public class DistributingOrderbyForm : Form {
        
        internal RadioButtonList radioOrderby;
        
        internal Button btnOK;
        
        [DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.radioOrderby = this.GetControl<RadioButtonList>("radioOrderby");
            this.btnOK = this.GetControl<Button>("btnOK");
            DistributingOrderbyAction action = ((DistributingOrderbyAction)(this.Action));
            this.btnOK.Click += new EventHandler(action.doConfirm);
        }
    }
}

#pragma warning restore 1591
