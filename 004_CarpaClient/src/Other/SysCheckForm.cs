/*
 * Check form with an image, a user drop-down, a password field and OK and cancel buttons, all
 * bound by name. Only SysOk gets a handler, OnSysOK on a SysCheckAction; no handler is attached
 * here to SysCancel or to the input fields.
 */
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other
{
    public class SysCheckForm : Form
    {
        internal Image img1;
        internal DropDownEdit UserName;
        internal PasswordEdit password;
        internal GraspControls.GraspButton SysOk;
        internal GraspCancelButton SysCancel;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            img1 = GetControl<Image>("img1");
            UserName = GetControl<DropDownEdit>("UserName");
            password = GetControl<PasswordEdit>("password");
            SysOk = GetControl<GraspControls.GraspButton>("SysOk");
            SysCancel = GetControl<GraspCancelButton>("SysCancel");

            SysCheckAction action = (SysCheckAction)Action;
            SysOk.Click += action.OnSysOK;
        }

        public SysCheckForm()
        {
        }
    }
}
