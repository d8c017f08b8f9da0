/*
 * Gets the single grid of this screen by name and casts the form's Action to ShowStypesAction. No
 * events are subscribed here, and the cast throws InvalidCastException if Action is any other
 * type.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using CarpaClient;
using CarpaServer.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.Vch
{
    public class ShowStypesForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");

            ShowStypesAction action = (ShowStypesAction)this.Action;
        }

        public ShowStypesForm()
        {
        }
    }
}
