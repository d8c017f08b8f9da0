using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.Service
{
    /// <summary>
    /// A form with no controls or handlers of its own; it only requires that its action be a
    /// StartOkGuide0Action.
    /// </summary>
    public class StartOkGuide0Form : Form
    {
        protected override void InitializeAction()
        {
            // The cast still fails early if the action type is wrong, even though the variable is
            // unused.
            StartOkGuide0Action _StartOkGuide0Action = (StartOkGuide0Action)this.Action;
        }
    }
}
