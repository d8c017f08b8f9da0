/*
 * Binds no controls or events; it only casts Action to AssistantAcBalacneConditionAction, which
 * throws InvalidCastException for any other type.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Utils;
using CarpaClient.Controls;
using System.Windows;

namespace CarpaClient.Base
{
    public class AssistantAcBalacneConditionForm : Form
    {
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            AssistantAcBalacneConditionAction action=(AssistantAcBalacneConditionAction)this.Action;
        }
    }
}
