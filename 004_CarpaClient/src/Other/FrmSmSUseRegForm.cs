/*
 * Fetches a dialog's five text edits, two password edits and Sure button by name into fields, and
 * sends only the button's click to FrmSmSUseRegAction.DoSureClick. None of the entry controls has
 * a handler, so their contents are read outside this method.
 */
using System;

using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other
{
    public class FrmSmSUseRegForm : Form
    {
        internal GraspControls.GraspTextEdit Name;
        /// <summary>
        /// Pass and PassAgain are separate password edits with no handler here. Any comparison
        /// between them happens outside this method.
        /// </summary>
        internal GraspControls.GraspPasswordEdit Pass;
        internal GraspControls.GraspPasswordEdit PassAgain;
        internal GraspControls.GraspTextEdit Contact;
        internal GraspControls.GraspTextEdit Email;
        internal GraspControls.GraspTextEdit Phone;
        internal GraspControls.GraspTextEdit Address;
        internal GraspControls.GraspButton Sure;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.Name = this.GetControl<GraspControls.GraspTextEdit>("Name");
            this.Pass = this.GetControl<GraspControls.GraspPasswordEdit>("Pass");
            this.PassAgain = this.GetControl<GraspControls.GraspPasswordEdit>("PassAgain");
            this.Contact = this.GetControl<GraspControls.GraspTextEdit>("Contact");
            this.Email = this.GetControl<GraspControls.GraspTextEdit>("Email");
            this.Phone = this.GetControl<GraspControls.GraspTextEdit>("Phone");
            this.Address = this.GetControl<GraspControls.GraspTextEdit>("Address");
            this.Sure = this.GetControl<GraspControls.GraspButton>("Sure");

            // The cast throws InvalidCastException if Action holds another action type.
            FrmSmSUseRegAction action = (FrmSmSUseRegAction)this.Action;
            this.Sure.Click += new System.EventHandler(action.DoSureClick);
        }
    }
}
