/*
 * Binds the VIP update query window's main grid and its Update, Help, Print and Close buttons. It
 * attaches a handler only to the Update click, which goes to VipUpdateQueryAction's DoUpdate.
 */
using CarpaClient.Common;
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other
{
    public class VipUpdateQueryForm : Form
    {
        internal XWGrid MainGrid;
        internal GraspButton Update;
        internal GraspButton Help;
        internal GraspButton Print;
        internal CancelButton Close;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            MainGrid = GetControl<XWGrid>("MainGrid");
            Update = GetControl<GraspButton>("Update");
            Help = GetControl<GraspButton>("Help");
            Print = GetControl<GraspButton>("Print");
            Close = GetControl<CancelButton>("Close");
            // The cast throws InvalidCastException unless the form's action is a
            // VipUpdateQueryAction.
            VipUpdateQueryAction action = (VipUpdateQueryAction)base.Action;
            Update.Click += action.DoUpdate;
        }
    }
}
