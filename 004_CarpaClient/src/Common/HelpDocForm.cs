namespace CarpaClient.Common {
    using Carpa.Data;
    using Carpa.Data.Client;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Events;
    using CarpaClient;
    using CarpaClient.Client;
    using System;
    using System.Windows.Browser;

    /// <summary>
    /// Has no controls or events; it only casts the action, which fails fast if the wrong action
    /// type is paired.
    /// </summary>
    public class HelpDocForm : Form {
        protected override void InitializeAction() {
            HelpDocAction action = (HelpDocAction) base.Action;
        }
    }
}
