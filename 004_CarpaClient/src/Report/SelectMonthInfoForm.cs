/*
 * Binds a grid and an OK button to fields and routes btnOK's click to DoSelectMonthOk on a
 * SelectMonthInfoAction.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient;

using Form = Galbenia.Windows.Controls.Form;

namespace CarpaClient.Report
{
    public class SelectMonthInfoForm : Form
    {
        //初始化方法*
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            /// Start-UIMapper Generate Code ID1171921260#
            Grid = GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            btnOK = GetControl<GraspButton>("btnOK");
            // The cast throws InvalidCastException when Action is not a SelectMonthInfoAction, so
            // btnOK is then left unwired.
            var formAction = (SelectMonthInfoAction)Action;
            this.btnOK.Click += formAction.DoSelectMonthOk;
            /// -
        }
        /// Start-UIMapper Generate Code ID1171921260@
        internal Galbenia.Windows.Controls.XWGrid Grid;
        internal GraspControls.GraspButton btnOK;
        // End-UIMapper Generate Code ID1171921260
    }
}
