/*
 * Runs a change-password form in three steps. The service first checks the old password. The new
 * entry is then compared with its confirmation, and only after that is the save requested. Each
 * step starts inside the callback of the one before, so this order is fixed. A failed check or a
 * mismatch clears the form and stops the chain.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Base.Proxy;
using CarpaClient;
namespace CarpaClient.Base
{
    public class ModifyUserPasswordAction : PageAction<ModifyUserPasswordForm, ModifyUserPasswordServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        internal void DoOK(object sender, EventArgs e)
        {
            Service.CheckPassword(Form.OlePassword.Text.Trim(), delegate(bool oldPasswordOk)
            {
                if (!oldPasswordOk)
                {
                    GraspMessageBox.Show("旧密码输入错误，请重输！");
                    SetForm();
                    return;
                }
                // Both entries are trimmed and upper-cased before the comparison, so "abc" and
                // "ABC " count as equal. SavePassword still receives the new password only
                // trimmed, with its case unchanged.
                if (Form.NewPassword.Text.Trim().ToUpper() != Form.NewPasswordOK.Text.Trim().ToUpper())
                {
                    GraspMessageBox.Show("输入的确认密码不正确，请重输！");
                    SetForm();
                    return;
                }
                // A false result shows no message and leaves the fields as typed.
                Service.SavePassword(Form.OlePassword.Text.Trim(), Form.NewPassword.Text.Trim(), delegate(bool result)
                {
                    if (result)
                    {
                        // Form.DoOk is handed to the message box as a callback rather than called
                        // straight away.
                        GraspMessageBox.Show("密码修改成功", () => { Form.DoOk(); });
                    }
                });
            });
        }
        private void SetForm()
        {
            // All three fields are emptied, even when only one entry was wrong, so the user starts
            // over from the old password.
            Form.OlePassword.Text = string.Empty;
            Form.NewPassword.Text = string.Empty;
            Form.NewPasswordOK.Text = string.Empty;
            Form.OlePassword.Focus();
        }
        public ModifyUserPasswordAction(ModifyUserPasswordForm form)
            : base(form)
        {
        }

        public ModifyUserPasswordAction()
        {
        }
        #region Override PageAction
        protected override ModifyUserPasswordForm CreateForm()
        {
            return GamlReader.LoadForm<ModifyUserPasswordForm>("Base/ModifyUserPassword.gaml");
        }
        #endregion
    }
}
