/*
 * Handles a VIP card password dialog. doSave changes a password after an asynchronous service call
 * reports whether the card is unusable. doAdd validates a new password locally with no service
 * call. Both paths write either an empty string or the accepted password to savepassword and close
 * through DoOk.
 */
using System;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Vip
{
    public class SetVipPassWordAction : PageAction<SetVipPassWordForm, CarpaServer.Vip.Proxy.SetVipPassWordServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doSave(object sender, EventArgs e)
        {
            IHashObject PageParams = Form.SaveData();

            // These values are read before the asynchronous call and captured by the callback, so
            // edits made while it is pending are ignored. A null Value on either old-password
            // control throws here.
            string opwd1 = Form.oldpassword.Value.ToString();
            string opwd2 = Form.oldPasswordtext.Value.ToString();
            string newpwd = Form.newPassword.Text;
            string againnew = Form.againnewPassword.Text;

            // The vctypeid page parameter defaults to 0 when absent. The rest of the logic runs
            // only in the callback, and it stops with a message when the service returns true.
            Service.VIPCardUnUseful(base.PageParams.GetValue<int>("vctypeid", 0), delegate(bool bl)
             {
                 if (bl)
                 {
                     MessageBox.Show("您所操作VIP卡已过期，无法修改密码");
                     return;
                 }
                 // The two old-password values must match exactly, by ordinal string comparison,
                 // before any new-password check runs.
                 if (opwd1 != opwd2)
                 {
                     MessageBox.Show("原密码输入不正确，请重新输入。");
                 }

                 else if (newpwd == "" && againnew == "")
                 {
                     // Leaving both new fields empty is accepted without any length check, and an
                     // empty string is saved.
                     Form.savepassword.Value = "";
                     Form.DoOk();
                 }
                 else
                 {
                     // The character-class message appears only when both new fields fail
                     // IsNumberOrChar. After that come the equality check and then the length
                     // check, where 6 to 10 characters is accepted: "abc12" (5) is rejected and
                     // "abc123" (6) passes.
                     if (!AppUtils.IsNumberOrChar(newpwd) && !AppUtils.IsNumberOrChar(againnew) )
                     {
                         MessageBox.Show("新密码只能为数字或字母，请重新输入。");
                     }
                     else if (newpwd != againnew)
                     {
                         MessageBox.Show("两次新密码输入不一致，请重新输入。");
                     }
                     else if (newpwd.Length < 6 || newpwd.Length > 10)
                     {
                         MessageBox.Show("密码的长度为6到10位");
                     }
                     else
                     {
                         Form.savepassword.Value = newpwd;
                         Form.DoOk();
                     }
                 }
             });
            
        }

        /// <summary>
        /// Runs synchronously with no card check. Equality is tested first, so one empty field and
        /// one filled field report a mismatch rather than an empty password.
        /// </summary>
        internal void doAdd(object sender, System.EventArgs e)
        {
            string addpwd1 = Form.newPasswordadd.Text;
            string addpwd2 = Form.againnewPasswordadd.Text;
            if (addpwd1 != addpwd2)
            {
                MessageBox.Show("您两次新密码输入不一致,请重新输入");
            }
            else if (addpwd1 == "" && addpwd2 == "")
            {
                Form.savepassword.Value = "";
                Form.DoOk();
            }
            else
            {
                // Checking addpwd1 alone is enough, because the earlier branch has already
                // guaranteed both fields are equal.
                if (!AppUtils.IsNumberOrChar(addpwd1))
                {
                    MessageBox.Show("新密码只能为数字或字母，请重新输入。");
                }
                else if (addpwd1.Length < 6 || addpwd1.Length > 10)
                {
                    MessageBox.Show("密码的长度为6到10位");
                }
                else
                {
                    Form.savepassword.Value = addpwd1;
                    Form.DoOk();
                }

            }
        }

        public SetVipPassWordAction(SetVipPassWordForm form)
            : base(form)
        {
        }

        public SetVipPassWordAction()
            : base()
        {
        }

        protected override SetVipPassWordForm CreateForm()
        {
            return GamlReader.LoadForm<SetVipPassWordForm>("Vip/SetVipPassWord.gaml");
        }
    }
}
