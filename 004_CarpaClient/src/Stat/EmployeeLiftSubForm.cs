/*
 * Fetches the grid into an internal field and casts Action to EmployeeLiftSubAction, which throws
 * InvalidCastException if Action is another type; no event handler is attached.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls;
namespace CarpaClient.Stat
{
    public class EmployeeLiftSubForm : Form
    {
        internal Galbenia.Windows.Controls.XWGrid grid;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            CarpaClient.Stat.EmployeeLiftSubAction __action = (CarpaClient.Stat.EmployeeLiftSubAction)Action;
        }
    }
}
