/*
 * Fetches the department, region, machine ID and verification code boxes and the OK and cancel
 * buttons for the soft limit verification form.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Login
{
    public class SoftLimitVerificationForm : Form
    {
        internal GraspTextEdit DepartmentName;
        internal GraspTextEdit Region;
        internal GraspTextEdit MachineID;
        internal GraspTextEdit VerfifyCode;
        internal GraspButton btnOK;
        internal GraspCancelButton btnCancel;

        protected override void InitializeAction()
        {
            DepartmentName = GetControl<GraspTextEdit>("DepartmentName");
            Region = GetControl<GraspTextEdit>("Region");
            MachineID = GetControl<GraspTextEdit>("MachineID");
            VerfifyCode = GetControl<GraspTextEdit>("VerfifyCode");
            btnOK = GetControl<GraspButton>("btnOK");
            btnCancel = GetControl<GraspCancelButton>("btnCancel");
            // Action is cast, but no event is subscribed in this method; the cast still throws
            // InvalidCastException if the action has another type.
            SoftLimitVerificationAction action = (SoftLimitVerificationAction)Action;
        }

        public SoftLimitVerificationForm()
        {

        }
    }
}
