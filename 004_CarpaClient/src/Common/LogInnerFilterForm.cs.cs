/*
 * Only casts the form's Action to LogInnerFilterAction; no controls are fetched and no events are
 * attached.
 */
namespace CarpaClient.Common {
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    
    
    public class LogInnerFilterForm : Form {
        
        [DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            LogInnerFilterAction action;
            // A wrong Action type still fails here with InvalidCastException at setup.
            action = ((LogInnerFilterAction)(this.Action));
        }
    }
}
