/*
 * Changes the operator's password. save reads the new password and its repeat, and rejects empty
 * or short values through UIUtils.CheckError. For a % or ', a mismatch, or a length over 10, it
 * raises an alert and clears both new-password fields. Otherwise it counts repeated characters,
 * then submits the form data to ModflyPassword. The reply's bflag picks either a confirming
 * message on the form or an alert with the server's message.
 */
namespace CarpaClient
{
    using CarpaServer.Proxy;

    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using System;

    [GMap()]
    public class ModflyOperatorPasswordAction : PageAction<ModflyOperatorPasswordForm, ModflyOperatorPasswordServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void save(object sender, EventArgs e)
        {
            string password1 = this.Form.password1.Value.ToString();
            string password2 = this.Form.password2.Value.ToString();
            string password3 = this.Form.password3.Value.ToString();
            UIUtils.CheckError(password2 == "", "密码不能为空！");
            UIUtils.CheckError(password2.Length < 6, "密码位数不到六位！");
            // The alert branches exclude each other and are checked in this order, so a password
            // that both contains % and differs from its repeat gets only the % alert.
            if ( password2.IndexOf("%")>-1|| password2.IndexOf("'")>-1)
            {
                UIUtils.CheckAlert(true, "输入密码中不能包含 % 或 '！");
                this.Form.password2.Value= "";
                this.Form.password3.Value = "";
            }
            else if (password2 != password3)
            {
                UIUtils.CheckAlert(true, "两次输入的密码不一致！");
                this.Form.password2.Value = "";
                this.Form.password3.Value = "";
            }
            else if (password2.Length > 10)
            {
                UIUtils.CheckAlert(true, "密码长度不能大于10，请重新输入！");
                this.Form.password2.Value = "";
                this.Form.password3.Value = "";
            }
            else
            {
                IHashObject data = new HashObject();
                bool Alert = false;
                string preStr = "";
                string currentStr = "";
                int ConsecutTimes = 0;
                // ConsecutTimes counts adjacent equal pairs across the whole string, not the
                // longest run. "aaa" gives 2 and passes, while "aabbcc" gives 3 and sets Alert, as
                // does "aaaa".
                foreach (char item in password2)
                {
                    currentStr = item.ToString();
                    if (preStr != "" && preStr == currentStr)
                    {
                        ConsecutTimes += 1;
                    }
                    preStr = currentStr;
                } 
                if (ConsecutTimes > 2)
                    Alert = true;
                UIUtils.CheckError(Alert, "密码为连续字符！");
                IHashObject args = this.Form.SaveData();

                // The data sent is the form's SaveData result, not the local strings read above.
                this.Service.ModflyPassword(args, new WebServiceSucceedEventHandler<IHashObject>((result) =>
                {
                    if (result.GetValue<bool>("bflag"))
                    {
                        new MessageBoxDelegate().doMessageBoxDelegateOk(result.GetValue<string>("message"), this.Form);
                    }else
                    UIUtils.CheckAlert(true, result.GetValue<string>("message"));
                }));
            }
        }

        public ModflyOperatorPasswordAction(ModflyOperatorPasswordForm form)
            : base(form)
        {
        }

        public ModflyOperatorPasswordAction()
        {
        }

        protected override ModflyOperatorPasswordForm CreateForm()
        {
            return GamlReader.LoadForm<ModflyOperatorPasswordForm>("ModflyOperatorPassword.gaml");
        }

    }
}
