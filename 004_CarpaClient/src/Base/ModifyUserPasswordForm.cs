/*
 * Looks up three password boxes and the form's single button, then sends that button's click to
 * DoOK on ModifyUserPasswordAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Base
{
    public class ModifyUserPasswordForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.PasswordEdit OlePassword;

        internal Galbenia.Windows.Controls.PasswordEdit NewPassword;

        internal Galbenia.Windows.Controls.PasswordEdit NewPasswordOK;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.OlePassword = base.GetControl<Galbenia.Windows.Controls.PasswordEdit>("OlePassword");
            this.NewPassword = base.GetControl<Galbenia.Windows.Controls.PasswordEdit>("NewPassword");
            this.NewPasswordOK = base.GetControl<Galbenia.Windows.Controls.PasswordEdit>("NewPasswordOK");
            // The button is found by a generated name and held only in a local, so DoOK is reached
            // only through this click subscription. The three password boxes, by contrast, are
            // kept in internal fields.
            GraspControls.GraspButton _ContrabuttonOK = base.GetControl<GraspControls.GraspButton>("__graspButton1");
            ModifyUserPasswordAction __action = ((ModifyUserPasswordAction)(this.Action));

            #region 注册事件
            _ContrabuttonOK.Click += __action.DoOK;
            #endregion
        }
    }
}
