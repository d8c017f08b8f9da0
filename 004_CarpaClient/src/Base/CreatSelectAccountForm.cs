/*
 * Resolves two text fields and one button by name and wires that button's click to the
 * CreatSelectAccountAction's DoBackUp handler.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;
using SelneFen.Base;

namespace CarpaClient.Base
{
    public class CreatSelectAccountForm:Form
    {
        internal GraspTextEdit Name;
        internal GraspTextEdit DataBaseName;

        #region InitializeAction
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            Name = this.GetControl<GraspTextEdit>("Name");
            DataBaseName = this.GetControl<GraspTextEdit>("DataBaseName");
            // The button is kept in a local, not a field, so it is reachable only here, for
            // wiring.
            GraspButton __graspButton1 = this.GetControl<GraspButton>("__graspButton1");
            CreatSelectAccountAction act = (CreatSelectAccountAction)this.Action;
            __graspButton1.Click += new System.EventHandler(act.DoBackUp);
        }
        #endregion
    }
}
