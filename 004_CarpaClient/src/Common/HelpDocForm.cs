/*
 * Looks up no controls and subscribes to no events; it only casts base.Action to HelpDocAction,
 * which throws if the action has another type.
 */
namespace CarpaClient.Common {
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using System;
    using System.Windows.Browser;

    public class HelpDocForm : Form {
        protected override void InitializeAction() {
            HelpDocAction action = (HelpDocAction) base.Action;
        }
    }
}
