/*
 * Binds a selector edit and an OK button, and sends the button's Click to
 * GoodsMultiCodeCopyAction.OnButtomCilck. No load event is hooked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.Other
{
    public class GoodsMultiCodeCopyForm : Form
    {
        internal GraspControls.GraspXWSelectorEdit selectBtype;
        internal GraspControls.GraspButton btnOK;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // selectBtype has no handler, so its chosen value reaches the action only when the
            // action reads this field.
            this.selectBtype = base.GetControl<GraspControls.GraspXWSelectorEdit>("selectBtype");this.btnOK = base.GetControl<GraspControls.GraspButton>("btnOK");
            GoodsMultiCodeCopyAction action = (GoodsMultiCodeCopyAction)this.Action;
            this.btnOK.Click += new EventHandler(action.OnButtomCilck);
        }
    }
}
