/*
 * Binds a form's title label, two spacers, a panel and two selector edits, Ktype and SLtype, to
 * fields by name. It sends the OK button's Click to InputKSlPageAction.DoOK. Nothing here hooks
 * the spacers or the panel; they are only looked up and stored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient.Common;

namespace CarpaClient.Common
{
    public class InputKSlPageForm : Form
    {
        internal Galbenia.Windows.Controls.Label TitleLable;
        internal Galbenia.Windows.Controls.VSpacer FirstSpace;
        internal Galbenia.Windows.Controls.VPanel BaseTypePanel;
        internal GraspControls.GraspXWSelectorEdit Ktype;
        internal GraspControls.GraspXWSelectorEdit SLtype;
        internal Galbenia.Windows.Controls.VSpacer SecondSpace;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.TitleLable = base.GetControl<Galbenia.Windows.Controls.Label>("TitleLable");this.FirstSpace = base.GetControl<Galbenia.Windows.Controls.VSpacer>("FirstSpace");this.BaseTypePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("BaseTypePanel");this.Ktype = base.GetControl<GraspControls.GraspXWSelectorEdit>("Ktype");this.SLtype = base.GetControl<GraspControls.GraspXWSelectorEdit>("SLtype");this.SecondSpace = base.GetControl<Galbenia.Windows.Controls.VSpacer>("SecondSpace");
            // The OK button is looked up by its own name and kept in a local, since it is needed
            // only to hook DoOK.
            GraspControls.GraspOkButton __graspOkButton1 = base.GetControl<GraspControls.GraspOkButton>("__graspOkButton1");
            InputKSlPageAction action = (InputKSlPageAction)this.Action;
            // Every lookup above finishes before this subscription. If a field were subscribed
            // while still null, the line would throw.
            __graspOkButton1.Click += new EventHandler(action.DoOK);
        }
    }
}
