/*
 * Fetches the grid of an employee list form and casts Action to ShowEmployeesAction, attaching no
 * handlers; an Action of another type makes the cast throw.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.vch
{
    public class ShowEmployeesForm : Form
    {
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
            ShowEmployeesAction action = (ShowEmployeesAction)Action;
        }
    }
}
