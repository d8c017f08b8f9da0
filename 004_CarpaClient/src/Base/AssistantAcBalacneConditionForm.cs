using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Charts;
using Galbenia.Windows.Controls.Combine;
using Galbenia.Windows.Controls.Extensions;
using Galbenia.Windows.Controls.Gauges;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Controls.XiWa;
using Microsoft.Windows.Controls;
using Microsoft.Windows.Controls.Primitives;
using Galbenia.Windows.Controls.Tree;
using Galbenia.Windows.Integration;
using CarpaClient.Utils;
using CarpaClient.Controls;
using System.Windows;
using Galbenia.Windows.Controls.XiWa.Behaviors;

namespace CarpaClient.Base
{
    /// <summary>
    /// No controls or events are bound. The cast still fails at run time if this.Action is not an
    /// AssistantAcBalacneConditionAction.
    /// </summary>
    public class AssistantAcBalacneConditionForm : Form
    {
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            AssistantAcBalacneConditionAction action=(AssistantAcBalacneConditionAction)this.Action;
        }
    }
}
