/*
 * Resolves the single web browser control "wbCell" into a field and casts the form's action to
 * UFOPageAction; no event handlers are attached.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;

namespace CarpaClient.UFO
{
    public class UFOPageForm :Form
    {
        internal Galbenia.Windows.Controls.WebBrowser wbCell;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            wbCell = base.GetControl<Galbenia.Windows.Controls.WebBrowser>("wbCell");
            // The cast throws InvalidCastException when base.Action holds another type.
            UFOPageAction action = (UFOPageAction)base.Action;
        }

        public UFOPageForm()
        {
        }
    }
}
