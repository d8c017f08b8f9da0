/*
 * Binds a label, a panel, begin and end period drop-downs, a check box named Chk and an OK button.
 * On CachSelAction, it sends Loaded to DoLoaded and the OK button's Click to DoOK.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient.Common;
using CarpaClient.Report.finance;

namespace CarpaClient.Report.finance
{
    public class CachSelForm : Form
    {
        internal Galbenia.Windows.Controls.Label Lable;
        internal Galbenia.Windows.Controls.VPanel DataPanel;
        internal Galbenia.Windows.Controls.DropDownEdit BeginPeriod;
        internal Galbenia.Windows.Controls.DropDownEdit EndPeriod;
        internal Galbenia.Windows.Controls.CheckBox Chk;
        internal GraspControls.GraspOkButton BtnOk;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // The drop-downs and Chk get no handlers here, so their values reach the action only
            // when it reads these fields.
            this.Lable = base.GetControl<Galbenia.Windows.Controls.Label>("Lable");this.DataPanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("DataPanel");this.BeginPeriod = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("BeginPeriod");this.EndPeriod = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("EndPeriod");this.Chk = base.GetControl<Galbenia.Windows.Controls.CheckBox>("Chk");this.BtnOk = base.GetControl<GraspControls.GraspOkButton>("BtnOk");
            CachSelAction action = (CachSelAction)this.Action;
            this.Loaded += new EventHandler(action.DoLoaded);
            // BtnOk is the field filled above, so the lookup must run before this subscription or
            // it throws on null.
            this.BtnOk.Click += new EventHandler(action.DoOK);
        }
    }
}
