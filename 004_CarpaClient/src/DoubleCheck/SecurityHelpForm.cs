namespace CarpaClient.DoubleCheck
{
    using CarpaClient.Controls;
    using Carpa.Collections;
    using System;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Interop;

    /// <summary>
    /// This form has no controls to bind and no handlers. It only casts Action, which still fails
    /// at load unless the action is a SecurityHelpAction.
    /// </summary>
    public class SecurityHelpForm : Form
    {
        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            SecurityHelpAction action = (SecurityHelpAction)this.Action;
        }

        public SecurityHelpForm()
        {
        }
    }
}
