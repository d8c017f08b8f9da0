/*
 * Resolves the user-name and password editors into internal fields and sends the click of a button
 * found by its designer name to UserLimitPasswordAction.DoConfirmClick.
 */
using GraspControls;
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class UserLimitPasswordForm : Form
    {
        internal GraspTextEdit UserName;
        internal PasswordEdit Password;

        protected override void InitializeAction()
        {
            UserName = GetControl<GraspTextEdit>("UserName");
            Password = GetControl<PasswordEdit>("Password");
            // The button is looked up by its designer name and kept only as a local, not as a
            // field.
            var button1 = GetControl<GraspButton>("__graspButton1");
            var action = (UserLimitPasswordAction)Action;
            button1.Click += action.DoConfirmClick;
        }
    }
}
