/*
 * Wires a form that has a side-quantity text label, a grid and a Confirm button to
 * ModifySideQtySLAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient.Init;

namespace CarpaClient.Init
{
    public class ModifySideQtySLForm : Form
    {
        internal Galbenia.Windows.Controls.TextLabel SideQty;
        internal GraspControls.GraspGrid MainGrid;
        internal GraspControls.GraspButton Confirm;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.SideQty = base.GetControl<Galbenia.Windows.Controls.TextLabel>("SideQty");this.MainGrid = base.GetControl<GraspControls.GraspGrid>("MainGrid");this.Confirm = base.GetControl<GraspControls.GraspButton>("Confirm");
            ModifySideQtySLAction action = (ModifySideQtySLAction)this.Action;
            // SelectionBeforeChanged is the only grid event hooked, and it goes to
            // DoSLTypeSelectionBeforeChanged. The grid's other events get no handler from this
            // form.
            this.MainGrid.SelectionBeforeChanged += new EventHandler(action.DoSLTypeSelectionBeforeChanged);
            this.Confirm.Click += new EventHandler(action.DoConfirmClick);
        }
    }
}
