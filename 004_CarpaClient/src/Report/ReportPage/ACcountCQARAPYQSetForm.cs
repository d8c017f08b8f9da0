/*
 * Binds two radio options, a days field, a target date and a confirm button, and sends only the
 * Confirm click to DoOK on the ACcountCQARAPYQSetAction.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
using GraspControls;
using SelneFen.Report.ReportPage;

namespace CarpaClient.Report.ReportPage
{
    public class ACcountCQARAPYQSetForm  : Form
    {
        internal Galbenia.Windows.Controls.VPanel BaseTypePanel;
        /// <summary>
        /// Delay, DelayTo, Days and ToDate get no handler here, so switching options or editing
        /// values runs none of the action's code.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButton Delay;
        internal Galbenia.Windows.Controls.NumberEdit Days;
        internal Galbenia.Windows.Controls.RadioButton DelayTo;
        internal GraspControls.GraspDateEdit ToDate;
        internal GraspControls.GraspButton Confirm;

        #region InitializeAction
        protected override void InitializeAction()
        {
            BaseTypePanel = GetControl<Galbenia.Windows.Controls.VPanel>("BaseTypePanel");
            Delay = GetControl<Galbenia.Windows.Controls.RadioButton>("Delay");
            Days = GetControl<Galbenia.Windows.Controls.NumberEdit>("Days");
            DelayTo = GetControl<Galbenia.Windows.Controls.RadioButton>("DelayTo");
            ToDate = GetControl<GraspControls.GraspDateEdit>("ToDate");
            Confirm = GetControl<GraspControls.GraspButton>("Confirm");

            var action = (ACcountCQARAPYQSetAction)(this.Action);
            // DoOK is the only handler this form attaches.
            this.Confirm.Click += action.DoOK;
        }
        #endregion
    }
}
