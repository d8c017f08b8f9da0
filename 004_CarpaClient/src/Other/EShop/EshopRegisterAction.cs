using CarpaServer.ShopExchange.Proxy;
using System;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Carpa.Net;
using CarpaClient;
using System.Text.RegularExpressions;

namespace CarpaClient.Other.EShop
{
    public class EshopRegisterAction : PageAction<EshopRegisterForm,EshopRegisterServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

                
        public void doSave(object sender, EventArgs e)
        {
            // Form data is read before validation runs, so a failed check leaves the snapshot
            // unused and nothing reaches the server.
            IHashObject data = Form.SaveData();
            if (!VerifyData()) 
            {
                return;
            }
            Service.Register(data, result =>
                {
                    MessageBox.Show(result.GetValue<string>("msg"), () =>
                    {
                        // The server message is always shown, but the form closes only when code
                        // is 0, so on failure the user stays on the form and can correct the
                        // input.
                        if (result.GetValue<int>("code") == 0)
                        {
                            Form.Close();
                        }
                    
                    });
                }
                    );
        }

        private bool VerifyData()
        {
            // Length is measured on the trimmed text, so surrounding spaces do not count towards
            // the 6 to 20 character range.
            if (string.IsNullOrEmpty(Form.Pwd.Text.Trim()) || Form.Pwd.Text.Trim().Length < 6 || Form.Pwd.Text.Trim().Length > 20)
            {
                UIUtils.CheckAlert(true, "密码不能为空或者长度不能小于6位或者不能大于20！");
                Form.Pwd.Focus();
                return false;
            }
            // Strength is checked on the trimmed text too, so a space at either end cannot count
            // as the special character.
            if (!CheckPassWord(Form.Pwd.Text.Trim()))
            {
                UIUtils.CheckAlert(true, "密码必须是由数字、字母（区分大小写）或者特殊字符中的任意两种及以上组合而成！");
                Form.Pwd.Focus();
                return false;
            }
            if (!SpecicialStringValidation.IsPhone(Form.Phone.Text))
            {
                UIUtils.CheckAlert(true, "手机号码格式不正确！");
                Form.Phone.Focus();
                return false;
            }
            if (!SpecicialStringValidation.IsEmail(Form.Email.Text))
            {
                UIUtils.CheckAlert(true, "电子邮箱格式不正确！");
                Form.Email.Focus();
                return false;
            }
            return true;
        }

         /// <summary>
        /// 密码验证
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        private bool CheckPassWord(string password)
        {
            // Counts how many of four character classes occur: special, digit, upper case and
            // lower case. Two or more pass, so "abcdef" scores 1 and fails, while "abc123" scores
            // 2 and passes.
            int checkPriority = 0;
            // Anything outside digits and ASCII letters counts as special, including spaces and
            // non-Latin characters.
            Regex RegCheckTS = new Regex(@"[^\da-zA-Z]");//正则表达式验证密码中是否有特殊字符
            Regex RegCheckNumber = new Regex(@"[\d]");//正则表达式验证密码是否含有数字
            Regex RegCheckBigLetter = new Regex(@"[A-Z]");//正则表达式验证密码是否含有大写字母
            Regex RegCheckSmallLetter = new Regex(@"[a-z]");//正则表达式验证密码是否含有小写字母
            if (RegCheckTS.IsMatch(password))
            {
                checkPriority++;
            }
            if (RegCheckNumber.IsMatch(password))
            {
                checkPriority++;
            }
            if (RegCheckBigLetter.IsMatch(password))
            {
                checkPriority++;
            }
            if (RegCheckSmallLetter.IsMatch(password))
            {
                checkPriority++;
            }
            return checkPriority >= 2;
        }

        public EshopRegisterAction(EshopRegisterForm form)
            : base(form)
        {
        }

        public EshopRegisterAction()
            : base()
        {
               
        }

        /// <summary>
        /// 密码不能为空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoPassWordValidate(object sender, ValidateEventArgs e)
        {
            // Only empty text fails here. A password of spaces passes this check and is caught
            // later by the trimmed-length test in VerifyData.
            bool ps = !string.IsNullOrEmpty(Form.Pwd.Text);
            if (!ps)
            {
                string reportField = Form.Pwd.ReportField;
                if (string.IsNullOrEmpty(reportField))
                {
                    reportField = Form.Pwd.Label;
                }
                if (!string.IsNullOrEmpty(reportField))
                {
                    // Strips the asterisk and both half-width and full-width colons, so the
                    // message names the bare field label.
                    reportField = reportField.Trim(new Char[] { '*', ':', '：' });
                }
                e.Message = string.Format("请输入“{0}”", reportField);
                e.Result = false;
            }
        }

        protected override EshopRegisterForm CreateForm()
        {
            return GamlReader.LoadForm<EshopRegisterForm>("Other/EShop/EshopRegister.gaml");
        }
    }
}
