/*
 * Fetches the count number edit into a field and sends clicks on the button named __button1 to the
 * action's doConfirm.
 */
namespace CarpaClient.Common {
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    
    
    public class BarcodePrintCountForm : Form {
        
        internal NumberEdit count;

        [DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            // Kept as an internal field, so other code in the same assembly can read the entered
            // number through it.
            this.count = this.GetControl < NumberEdit > ("count");
            Button _button1;
            _button1 = this.GetControl < Button > ("__button1");
            BarcodePrintCountAction action;
            // The cast throws InvalidCastException if Action has any other type.
            action = ((BarcodePrintCountAction)(this.Action));
            _button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
