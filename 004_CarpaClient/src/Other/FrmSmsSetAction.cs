/*
 * Edits the SMS account name and password on a settings form and checks them against the server.
 * During initialization the stored values are read through blocking calls on a password-service
 * proxy and placed in the fields. The confirm handler sends both values to the page's own service
 * and handles the reply in a callback. The other handlers open the registration and
 * password-change dialogs modally, or send the browser to an external page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient;
using Carpa.Net;
using CarpaServer.Other.Proxy;
using System.Windows.Browser;

namespace CarpaClient.Other
{
    public class FrmSmsSetAction : PageAction<FrmSmsSetForm, FrmSmsSetServiceProxy>
    {
        public FrmSmsSetAction(FrmSmsSetForm form) : base(form)
        {
        }

        public FrmSmsSetAction()
        {
        }

        protected override FrmSmsSetForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<FrmSmsSetForm>("Other/FrmSmsSet.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            this.InitForm();
        }
        /// <summary>
        /// Runs after base initialization, so the form's controls exist. The stored values come
        /// from the password-change page's proxy rather than this page's service, through two calls
        /// keyed by setting name.
        /// </summary>
        private void InitForm()
        {
            this.Form.Pass.KeyDown += new EventHandler<KeyEventArgs>(Pass_KeyDown);
            FrmSmsModPwdServiceProxy proxy = new FrmSmsModPwdServiceProxy();
            string name = proxy.GetNameOrPass("SmSName");
            string pWord = proxy.GetNameOrPass("SmSPass");
            this.Form.Name.Text = name;
            this.Form.Pass.Text = pWord;
        }

        /// <summary>
        /// A key with platform code 13 pressed in the password box moves focus to the confirm
        /// button.
        /// </summary>
        private void Pass_KeyDown(object sender, KeyEventArgs e)
        {
            int key = e.PlatformKeyCode;
            if (key == 13)
            {
                this.Form.Sure.Focus(true);
            }
        }

        internal void DoUseRegClick(object sender, EventArgs e)
        {
            FrmSmSUseRegAction register = new FrmSmSUseRegAction();
            register.ExecuteModal();
        }

        /// <summary>
        /// The password dialog only opens once an account name is present. The check reads the text
        /// box, so a name that has been typed but not saved also passes.
        /// </summary>
        internal void DoModPwdClick(object sender, EventArgs e)
        {
            string userCode = this.Form.Name.Text.Trim();
            UIUtils.CheckError(userCode == string.Empty, "请先设置短信账号");
            FrmSmsModPwdAction action = new FrmSmsModPwdAction();
            action.ExecuteModal();
        }

        internal void DoSureClick(object sender, EventArgs e)
        {
            string userCode = this.Form.Name.Text.Trim();
            string pWord = this.Form.Pass.Text.Trim();
            UIUtils.CheckError(userCode == string.Empty || pWord == string.Empty, "账号或密码不能为空");
            IHashObject para = new HashObject();
            para["name"] = userCode;
            para["pass"] = pWord;
            // In the callback, a non-empty exInfo is passed to CheckError. An empty strInfo ends
            // the callback silently. Only the success literal also shows the label with the
            // reMessageQty value.
            Service.SmsSet(para, objResult =>
            {
                string exInfo = objResult.GetValue<string>("exInfo", string.Empty);
                UIUtils.CheckError(exInfo != string.Empty, exInfo);

                string strInfo = objResult.GetValue<string>("strInfo", string.Empty);
                if (strInfo == string.Empty)
                    return;
                if (strInfo == "账号验证成功".Trim())
                {
                    this.Form.LblMessage.IsVisible = true;
                    this.Form.LblMessage.Text = objResult.GetValue<string>("reMessageQty");
                    GraspMessageBox.Show(strInfo);
                }
                else
                {
                    GraspMessageBox.Show(strInfo);
                }
            }
            );
        }

        internal void DoLinkeClick(object sender, EventArgs e)
        {
            HtmlPage.Window.Navigate(new Uri("http://www.sms-vendor.example/sms2/index.htm", UriKind.Absolute), "blank");
        }
    }
}
