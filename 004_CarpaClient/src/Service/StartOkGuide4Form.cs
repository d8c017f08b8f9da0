/*
 * Fetches btnBtype by name and routes its clicks to doBtype on the form's StartOkGuide4Action;
 * Action must be that type or the cast throws InvalidCastException.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls;
namespace CarpaClient.Service
{
    public class StartOkGuide4Form : Form
    {
        internal Galbenia.Windows.Controls.Button btnBtype;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            btnBtype = GetControl<Galbenia.Windows.Controls.Button>("btnBtype");
            CarpaClient.Service.StartOkGuide4Action __action = (CarpaClient.Service.StartOkGuide4Action)Action;
            btnBtype.Click += __action.doBtype;
        }
    }
}
