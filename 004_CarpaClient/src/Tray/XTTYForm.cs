/*
 * Binds the named controls of the system check form to fields and wires their events to the form's
 * action. The action is cast to XTTYAction, so the form only works when paired with that action
 * type.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Tray
{
    public class XTTYForm : Form
    {
        internal Label labeltext;
        internal ProgressBar ScoreBar;
        internal Button checkSystem;
        internal XWGrid grid;
        internal XWGrid grid1;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
#region CarpaGenCode
#pragma warning disable 219
            {
                // Create the initialization variables
                this.labeltext = base.GetControl<Label>("labeltext");
                this.ScoreBar = base.GetControl<ProgressBar>("ScoreBar");
                this.checkSystem = base.GetControl<Button>("checkSystem");
                this.grid = base.GetControl<XWGrid>("grid");
                this.grid1 = base.GetControl<XWGrid>("grid1");

                // Typecast the action to its type.
                XTTYAction action = (XTTYAction)this.Action;

                // Add Event Handler code.
                this.checkSystem.Click += new EventHandler(action.doCheckSystem);
                // Both grids share one row handler, so rows in either grid are colored by their
                // color value in the same way.
                this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRowRendering);
                this.grid1.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRowRendering);
            }
#pragma warning restore 219
#endregion

        }
        
    }
}
