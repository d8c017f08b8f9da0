/*
 * Performs only the Action cast for a form with no looked-up controls and no handlers.
 */
namespace CarpaClient.Stock {
    using System;
    using SelneFen.Stock;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Browser;
    using Galbenia.Windows.Controls;
    using Carpa.Collections;
    
    
    public class PtypeSxFilterForm : Form {

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            // The cast's only effect here is an InvalidCastException when Action is not a
            // PtypeSxFilterAction.
            PtypeSxFilterAction PtypeSxFilterAction1 = ((PtypeSxFilterAction)(this.Action));
        }
    }
}
