/*
 * Runs an account registration form. Initialize attaches key filtering to the account box. The
 * confirm handler trims the entry fields, runs a chain of checks and sends the values to the
 * service's SmsUserReg with a callback. The same eight symbols are refused twice: on each
 * keystroke in Name_KeyPress, and again on submit in IsUnStr. A password mismatch stops before any
 * service call, and only a reply equal to the success text clears the form through ClearText.
 */
namespace CarpaClient.Other
{
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient;
    using CarpaServer.Other.Proxy;
    using System;
    using System.Windows.Input;

    public class FrmSmSUseRegAction : PageAction<FrmSmSUseRegForm, FrmSmSUseRegServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Only the account box gets these handlers; the password and other fields have no
            // keystroke filtering.
            base.Form.Name.KeyDown += new EventHandler<KeyEventArgs>(this.Name_KeyDown);
            base.Form.Name.KeyPress += new EventHandler<KeyPressEventArgs>(this.Name_KeyPress);
        }

        internal void DoSureClick(object sender, EventArgs e)
        {
            string text = base.Form.Name.Text.Trim();
            string str = base.Form.Pass.Text.Trim();
            string str3 = base.Form.PassAgain.Text.Trim();
            string str4 = base.Form.Contact.Text.Trim();
            string str5 = base.Form.Phone.Text.Trim();
            string str6 = base.Form.Address.Text.Trim();
            // The checks run in this order, so the empty test on account and password comes first.
            // The repeat field has no empty test of its own, but an empty one fails the length
            // test below.
            UIUtils.CheckError((text == string.Empty) || (str == string.Empty), "账户或密码不能为空");
            UIUtils.CheckError(text.Length < 6, "账户的字符长度不能小于6位");
            UIUtils.CheckError(!this.IsUnStr(text), "账户中含有非法字符");
            UIUtils.CheckError(this.IsChineseLetter(str) || this.IsChineseLetter(str3), "密码不能使用中文字符");
            UIUtils.CheckError((str.Length < 6) || (str3.Length < 6), "密码的字符长度不能小于6位");
            // This is reached only when every check above passes. On a mismatch, just the repeat
            // field is emptied and refocused; the first password is kept.
            if (str != str3)
            {
                UIUtils.CheckAlert(true, "两次输入新密码不一致！");
                base.Form.PassAgain.Text = string.Empty;
                base.Form.PassAgain.Focus();
            }
            else
            {
                IHashObject pars = new HashObject();
                pars["account"] = text;
                pars["password"] = str;
                pars["contact"] = str4;
                // Email is read inline and has no check, so an empty value goes out as an empty
                // string.
                pars["email"] = base.Form.Email.Text.Trim();
                pars["phone"] = str5;
                pars["address"] = str6;
                base.Service.SmsUserReg(pars, delegate (string strInfo) {
                    // Success is recognised only by an exact text match. Any other reply is just
                    // shown, and the fields stay as typed.
                    if (strInfo == "申请账户成功！".Trim())
                    {
                        GraspMessageBox.Show(strInfo, delegate {
                            this.ClearText();
                            base.Form.Name.Focus();
                        });
                    }
                    else
                    {
                        GraspMessageBox.Show(strInfo);
                    }
                });
            }
        }

        /// <summary>
        /// True when the LengthString result the service proxy returns for the value is above zero;
        /// a submit asks once for each password field.
        /// </summary>
        private bool IsChineseLetter(string value)
        {
            return (base.Service.LengthString(value) > 0);
        }

        private bool IsUnStr(string value)
        {
            // Returns false at the first of the eight symbols and true otherwise, so an empty
            // string gives true. For example, "abc#12" stops at index 3 and returns false.
            bool flag = true;
            for (int i = 0; i < value.Length; i++)
            {
                char ch = Convert.ToChar(value.Substring(i, 1));
                switch (ch)
                {
                    case '!':
                    case '@':
                    case '#':
                    case '$':
                    case '%':
                    case '^':
                    case '&':
                    case '*':
                        flag = false;
                        break;
                }
                if (!flag)
                {
                    return flag;
                }
            }
            return flag;
        }

        private void ClearText()
        {
            base.Form.Name.Text = string.Empty;
            base.Form.Pass.Text = string.Empty;
            base.Form.PassAgain.Text = string.Empty;
            base.Form.Contact.Text = string.Empty;
            base.Form.Email.Text = string.Empty;
            base.Form.Phone.Text = string.Empty;
            base.Form.Address.Text = string.Empty;
        }

        private void Name_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void Name_KeyPress(object sender, KeyPressEventArgs e)
        {
            int num = e.Char;
            // A space is refused only while the box is empty, so a leading space is blocked but
            // later ones are allowed. The eight symbols below are refused at any position.
            if ((num == 0x20) && (base.Form.Name.Text == string.Empty))
            {
                e.Handled = true;
            }
            else
            {
                switch (num)
                {
                    case '!':
                    case '#':
                    case '$':
                    case '%':
                    case '&':
                    case '*':
                    case '@':
                    case '^':
                        e.Handled = true;
                        break;
                }
            }
        }

        public FrmSmSUseRegAction(FrmSmSUseRegForm form) : base(form)
        {
        }

        public FrmSmSUseRegAction()
        {
        }

        protected override FrmSmSUseRegForm CreateForm()
        {
            return GamlReader.LoadForm<FrmSmSUseRegForm>("Other/FrmSmSUseReg.gaml");
        }
    }
}
