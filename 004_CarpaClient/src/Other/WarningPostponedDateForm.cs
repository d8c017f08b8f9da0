/*
 * Binds two radio buttons, a number edit, a date edit and a button to WarningPostponedDateAction.
 * Each radio button gets its own click handler, and the button gets DoConfirmClick.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other
{
    public class WarningPostponedDateForm : Form
    {
        internal Galbenia.Windows.Controls.RadioButton DelayDays;
        internal Galbenia.Windows.Controls.NumberEdit Days;
        internal Galbenia.Windows.Controls.RadioButton DelayDate;
        internal GraspControls.GraspDateEdit Date;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.DelayDays = this.GetControl<Galbenia.Windows.Controls.RadioButton>("DelayDays");
            this.Days = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Days");
            this.DelayDate = this.GetControl<Galbenia.Windows.Controls.RadioButton>("DelayDate");
            this.Date = this.GetControl<GraspControls.GraspDateEdit>("Date");

            // The button is held in a local, so after this method it is reachable only through its
            // click handler.
            GraspControls.GraspButton __graspButton1 = this.GetControl<GraspControls.GraspButton>("__graspButton1");

            WarningPostponedDateAction action = (WarningPostponedDateAction)this.Action;
            // DelayDays and DelayDate each have a separate click handler. Days and Date have none,
            // so their values are read outside this method.
            this.DelayDays.Click += new System.EventHandler(action.DoDelayDaysClick);
            this.DelayDate.Click += new System.EventHandler(action.DoDeleyDateClick);
            __graspButton1.Click += new System.EventHandler(action.DoConfirmClick);
        }
    }
}
