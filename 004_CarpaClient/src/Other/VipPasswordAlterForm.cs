/*
 * Binds the form's labels, three password editors and two buttons to fields and routes the buttons
 * to a VipPasswordAlterAction. Confirm calls DoConfirmClick, and Qeury, a GraspCancelButton, calls
 * DoClick. The labels and password editors have no handler here, so their contents are read
 * through these internal fields.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient;


namespace CarpaClient.Other
{
    public class VipPasswordAlterForm : Form
    {
        //初始化方法*
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            /// Start-UIMapper Generate Code ID2037175591#
            Head = GetControl<Galbenia.Windows.Controls.Label>("Head");
            CardNo = GetControl<Galbenia.Windows.Controls.Label>("CardNo");
            HolderLab = GetControl<Galbenia.Windows.Controls.Label>("HolderLab");
            HolderName = GetControl<Galbenia.Windows.Controls.Label>("HolderName");
            OldPassword = GetControl<GraspPasswordEdit>("OldPassword");
            NewPassword = GetControl<GraspPasswordEdit>("NewPassword");
            ConfirmPassword = GetControl<GraspPasswordEdit>("ConfirmPassword");
            Confirm = GetControl<GraspButton>("Confirm");
            Qeury = GetControl<GraspCancelButton>("Qeury");
            // The cast throws InvalidCastException unless Action is a VipPasswordAlterAction, and
            // in that case neither button gets wired.
            var formAction = (VipPasswordAlterAction)Action;
            this.Confirm.Click += formAction.DoConfirmClick;
            // Qeury is a cancel-type button, yet it also gets its own DoClick handler.
            this.Qeury.Click += formAction.DoClick;
            /// -
        }
        /// Start-UIMapper Generate Code ID2037175591@
        internal Galbenia.Windows.Controls.Label Head;
        internal Galbenia.Windows.Controls.Label CardNo;
        internal Galbenia.Windows.Controls.Label HolderLab;
        internal Galbenia.Windows.Controls.Label HolderName;
        internal GraspControls.GraspPasswordEdit OldPassword;
        internal GraspControls.GraspPasswordEdit NewPassword;
        internal GraspControls.GraspPasswordEdit ConfirmPassword;
        internal GraspControls.GraspButton Confirm;
        internal GraspControls.GraspCancelButton Qeury;
        // End-UIMapper Generate Code ID2037175591
    }
}
