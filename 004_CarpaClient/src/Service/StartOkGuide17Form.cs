/*
 * Connects the form's one button, found by the name btnStype, to doStype on the form's
 * StartOkGuide17Action, so each click runs that action method.
 */
using System;
using System.Windows;
using System.Windows.Browser;     
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
    public class StartOkGuide17Form : Form
    {
        internal Button btnStype;

        /// <summary>
        /// The cast below fails with an InvalidCastException unless Action holds a
        /// StartOkGuide17Action.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
#region CarpaGenCode
#pragma warning disable 219
            {
                // Create the initialization variables
                this.btnStype = base.GetControl<Button>("btnStype");

                // Typecast the action to its type.
                StartOkGuide17Action action = (StartOkGuide17Action)this.Action;

                // Add Event Handler code.
                this.btnStype.Click += new EventHandler(action.doStype);
            }
#pragma warning restore 219
#endregion

        }
        
    }
}
