/*
 * Changes the SMS account password. On Initialize the form shows the stored account name, keeps
 * the stored password in a field, and focuses the original-password box. DoOkClick checks the
 * fields in a fixed order; each failed check alerts, focuses the field at fault and returns before
 * the later checks run. Input that passes is sent to SmsModPwd, and the returned message is shown
 * before the form closes.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls.Primitives;

using CarpaServer.Proxy;
using CarpaServer.Other.Proxy;

namespace CarpaClient.Other
{
    /// <summary>
    /// Action类命名格式为 窗体名称Action，如StartPageAction
    /// </summary>
	public class FrmSmsModPwdAction : PageAction<FrmSmsModPwdForm, FrmSmsModPwdServiceProxy>
	{
        /// <summary>
        /// Stored password from GetNameOrPass("SmSPass"). DoOkClick compares against it and calls
        /// ToLower on it, so it must be non-null by then.
        /// </summary>
        string defPwd;
        public override void Initialize()
        {
            base.Initialize();

            InitForm();
        }

        private void InitForm()
        {
            // Both lookups return their values directly rather than through callbacks, so the name
            // box and defPwd are filled before focus moves.
            Form.Name.Text = Service.GetNameOrPass("SmSName");
            defPwd = Service.GetNameOrPass("SmSPass");
            Form.Pass.Focus();
        }

        internal void DoOkClick(object sender, EventArgs e)
        {
            string name = Form.Name.Text.Trim();
            // The original password is lowercased here, so the comparison ignores case and the
            // service receives the lowercased text. For example, typing "Abc123" matches a stored
            // "ABC123".
            string pass = Form.Pass.Text.Trim().ToLower();
            string newpass = Form.NewPass.Text.Trim();
            string newpassagain = Form.NewPassAgain.Text.Trim();

            // This chain stops at the first empty or wrong field. An empty new password is
            // reported before a missing confirmation.
            if (pass == string.Empty)
            {
                UIUtils.CheckAlert(true, "请输入原始密码");
                Form.Pass.Focus();
                return;
            }
            else if (pass.ToLower() != defPwd.ToLower())
            {
                UIUtils.CheckAlert(true, "原始密码错误,请重新输入");
                Form.Pass.Focus();
                return;
            }
            else if (newpass == string.Empty)
            {
                UIUtils.CheckAlert(true, "请输入新密码");
                Form.NewPass.Focus();
                return;
            }
            else if (newpassagain == string.Empty)
            {
                UIUtils.CheckAlert(true, "请再次输入新密码");
                Form.NewPassAgain.Focus();
                return;
            }
            // Only the original password and the confirmation are checked here. newpass is held to
            // the confirmation later by the equality check.
            UIUtils.CheckError(IsChineseLetter(pass) || IsChineseLetter(newpassagain), "密码不能使用中文字符");
            // Both new entries need at least six characters after trimming, so "12345" is rejected
            // before the two entries are compared.
            UIUtils.CheckError(newpass.Length < 6 || newpassagain.Length < 6, "新密码的字符长度不能小于6位");
            UIUtils.CheckError(newpass != newpassagain, "两次输入新密码不一致");

            // The name is sent as trimmed but not lowercased, while pass has been lowercased.
            IHashObject parameter = new HashObject();
            parameter["name"] = name;
            parameter["pass"] = pass;
            parameter["newpass"] = newpass;

            // The reply text from the service is shown as it is; the form closes only after the
            // user dismisses that message.
            Service.SmsModPwd(parameter, delegate(string strInfo)
            {
                Galbenia.Windows.Common.MessageBox.Show(strInfo, delegate()
                {
                    Form.Close();
                });
            });
        }
        /// <summary>
        /// The result depends only on Service.LengthString; any positive length it returns makes
        /// this true.
        /// </summary>
        private bool IsChineseLetter(string value)
        {
            int desLength = Service.LengthString(value);
            return desLength > 0;
        }
        #region 生成器代码

        /// <summary>
        /// 默认构造函数
        /// </summary>
		public FrmSmsModPwdAction() { }

		public FrmSmsModPwdAction(FrmSmsModPwdForm form)
			: base(form)
		{
		}

        /// <summary>
        /// 创建窗体
        /// </summary>
        /// <returns></returns>
		protected override FrmSmsModPwdForm CreateForm()
		{
			return GamlReader.LoadForm<FrmSmsModPwdForm>("Other/FrmSmsModPwd.gaml");
		}
		#endregion
	}
}
