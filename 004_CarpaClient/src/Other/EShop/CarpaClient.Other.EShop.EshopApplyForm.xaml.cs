/*
 * Wires a form whose image, title and text labels are bound to fields. Its seven unnamed buttons
 * each go to a different EshopApplyAction handler, and the image button Qw goes to DoQwClick. The
 * seven buttons are fetched into locals because only their subscriptions need them. Buttons
 * __graspButton1 through __graspButton7 map in order to register, authorize, basesync,
 * relationship, stocksync, setpass and orderdown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;
using System.Windows.Resources;

namespace CarpaClient.Other.EShop
{
    public class EshopApplyForm : Form
    {
        internal Galbenia.Windows.Controls.Image Image;
        internal Galbenia.Windows.Controls.Label title;
        internal Galbenia.Windows.Controls.Label text;
        internal Galbenia.Windows.Controls.ImageButton Qw;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // This line fetches the buttons before the named fields. The order has no effect as
            // long as every lookup comes before the subscriptions.
            GraspControls.GraspButton __graspButton1 = base.GetControl<GraspControls.GraspButton>("__graspButton1");GraspControls.GraspButton __graspButton2 = base.GetControl<GraspControls.GraspButton>("__graspButton2");GraspControls.GraspButton __graspButton3 = base.GetControl<GraspControls.GraspButton>("__graspButton3");GraspControls.GraspButton __graspButton4 = base.GetControl<GraspControls.GraspButton>("__graspButton4");GraspControls.GraspButton __graspButton5 = base.GetControl<GraspControls.GraspButton>("__graspButton5");GraspControls.GraspButton __graspButton6 = base.GetControl<GraspControls.GraspButton>("__graspButton6");GraspControls.GraspButton __graspButton7 = base.GetControl<GraspControls.GraspButton>("__graspButton7");this.Image = base.GetControl<Galbenia.Windows.Controls.Image>("Image");this.title = base.GetControl<Galbenia.Windows.Controls.Label>("title");this.text = base.GetControl<Galbenia.Windows.Controls.Label>("text");this.Qw = base.GetControl<Galbenia.Windows.Controls.ImageButton>("Qw");
            EshopApplyAction action = (EshopApplyAction)this.Action;
            // Each numbered button goes to exactly one handler, so renumbering buttons in the
            // layout silently changes which action a click runs.
            __graspButton1.Click += new EventHandler(action.register);
            __graspButton2.Click += new EventHandler(action.authorize);
            __graspButton3.Click += new EventHandler(action.basesync);
            __graspButton4.Click += new EventHandler(action.relationship);
            __graspButton5.Click += new EventHandler(action.stocksync);
            __graspButton6.Click += new EventHandler(action.setpass);
            __graspButton7.Click += new EventHandler(action.orderdown);
            // Qw is an ImageButton rather than a GraspButton, but its Click is hooked the same
            // way.
            this.Qw.Click += new EventHandler(action.DoQwClick);
        }
    }
}
