/*
 * Wires a form that has a card-number label and two password edits. Those three controls are bound
 * to fields by name, and one button's Click is sent to VipPwdPLFKAction.DoOK.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient
{
    public class VipPwdPLFKForm : Form
    {
        internal Galbenia.Windows.Controls.Label CardNo;
        internal Galbenia.Windows.Controls.PasswordEdit NewPwd;
        internal Galbenia.Windows.Controls.PasswordEdit ReNewPwd;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.CardNo = base.GetControl<Galbenia.Windows.Controls.Label>("CardNo");this.NewPwd = base.GetControl<Galbenia.Windows.Controls.PasswordEdit>("NewPwd");this.ReNewPwd = base.GetControl<Galbenia.Windows.Controls.PasswordEdit>("ReNewPwd");
            // The button is kept only in a local because its only use is the DoOK subscription
            // below.
            GraspControls.GraspButton __graspButton1 = base.GetControl<GraspControls.GraspButton>("__graspButton1");
            VipPwdPLFKAction action = (VipPwdPLFKAction)this.Action;
            // The action must not be null: casting null gives null, and creating the delegate from
            // a null instance throws.
            __graspButton1.Click += new EventHandler(action.DoOK);
        }
    }
}
