/*
 * Fetches one drop-down editor, drp_state, into an internal field and casts Action to
 * SerialStateSelectAction. No event handler is subscribed, so the cast only checks the type of the
 * form's action.
 */
using System.Windows;
using Carpa;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using System;
using System.Windows.Browser;
using System.Windows.Controls;

namespace CarpaClient.Serial
{
    public class SerialStateSelectForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.DropDownEdit drp_state;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.drp_state = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("drp_state");
            SerialStateSelectAction action = ((SerialStateSelectAction)(this.Action));
        }
    }
}
