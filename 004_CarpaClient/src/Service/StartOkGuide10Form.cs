/*
 * Fetches btnAP by name and sends its clicks to doAP on the form's StartOkGuide10Action, which is
 * the only wiring this form does.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls;
namespace CarpaClient.Service
{
    public class StartOkGuide10Form : Form
    {
        internal Galbenia.Windows.Controls.Button btnAP;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            btnAP = GetControl<Galbenia.Windows.Controls.Button>("btnAP");
            CarpaClient.Service.StartOkGuide10Action __action = (CarpaClient.Service.StartOkGuide10Action)Action;
            btnAP.Click += __action.doAP;
        }
    }
}
