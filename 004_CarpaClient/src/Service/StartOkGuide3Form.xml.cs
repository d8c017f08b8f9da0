/*
 * Looks up one button by name when the form initializes and routes its clicks to the action's
 * doPtype handler.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using CarpaServer.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.Service
{
    public class StartOkGuide3Form : Form
    {
        internal Button btnPtype;

        protected override void InitializeAction()
        {
            btnPtype = GetControl<Button>("btnPtype");
            // The cast throws InvalidCastException if the form's Action is not a
            // StartOkGuide3Action.
            StartOkGuide3Action action = (StartOkGuide3Action)Action;
            btnPtype.Click += action.doPtype;
        }
    }
}
