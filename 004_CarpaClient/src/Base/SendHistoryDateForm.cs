/*
 * Binds the date field and OK button by name and sends the OK button's Click to the
 * SendHistoryDateAction set as this form's Action.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
using GraspControls;

namespace CarpaClient.Base
{
    public class SendHistoryDateForm  : Form
    {
        internal GraspControls.GraspDateEdit StartDate;

        #region InitializeAction
        protected override void InitializeAction()
        {
            StartDate = GetControl<GraspControls.GraspDateEdit>("StartDate");
            // The OK button is held only in a local because it is needed just long enough to
            // attach its handler.
            GraspControls.GraspOkButton __graspOkButton1;
            __graspOkButton1 = GetControl<GraspControls.GraspOkButton>("__graspOkButton1");

            var action = (SendHistoryDateAction)(this.Action);
            __graspOkButton1.Click += action.DoOK;
        }
        #endregion
    }
}
