/*
 * Fetches the btnBtype2 button by name and sends its Click to doBtype2 on the form's Action, which
 * must be a StartOkGuide5Action for the cast to succeed.
 */
using Galbenia.Windows.Controls;
using System;
namespace CarpaClient.Service
{
    public class StartOkGuide5Form : Form
    {
        internal Button btnBtype2;
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.btnBtype2 = this.GetControl<Button>("btnBtype2");
            StartOkGuide5Action action = (StartOkGuide5Action)this.Action;
            this.btnBtype2.Click += new System.EventHandler(action.doBtype2);
        }
    }
}
