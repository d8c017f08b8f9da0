/*
 * Binds the BeyondYearScheme selector field and casts the form's Action to RsTestAction; no events
 * are wired here, and the cast throws InvalidCastException at setup if Action is another type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;

namespace CarpaClient.ReportSelectorBase
{
    public class RsTestForm : Form {
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit BeyondYearScheme;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.BeyondYearScheme = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("BeyondYearScheme");
            CarpaClient.ReportSelectorBase.RsTestAction action = ((CarpaClient.ReportSelectorBase.RsTestAction)(this.Action));
        }
    }
}
