/*
 * Guards printing with a password prompt whose form is loaded from
 * "Other/CheckPrintPassword.gaml". On confirm, the service is asked for the print password of the
 * page's "vchtype" parameter. The answer arrives in OnPrintPasswordLoaded, which accepts the form
 * only when the typed text matches.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Other.Proxy;
namespace CarpaClient.Other
{
    /// <summary>
    /// 检查打印密码
    /// </summary>
    public class CheckPrintPasswordAction : PageAction<CheckPrintPasswordForm, CheckPrintPasswordServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public CheckPrintPasswordAction(CheckPrintPasswordForm form)
            : base(form)
        {
        }

        public CheckPrintPasswordAction()
        {

        }

        protected override CheckPrintPasswordForm CreateForm()
        {
            return GamlReader.LoadForm<CheckPrintPasswordForm>("Other/CheckPrintPassword.gaml");
        }

        internal void DoConfirmClick(object sender, EventArgs e)
        {
            this.Service.GetPintPassword(this.PageParams.GetValue<int>("vchtype"), OnPrintPasswordLoaded);
        }

        private void OnPrintPasswordLoaded(IHashObject resultObj)
        {
            // The comparison ignores case because both sides are upper-cased, so "abc" matches
            // "ABC". On a mismatch, the message box is given a callback that puts focus back on
            // the password box.
            if (resultObj.GetValue<string>("ppassword").ToUpper() == this.Form.Password.Text.ToUpper())
            {
                this.Form.DoOk();
            }
            else
            {
                CarpaClient.GraspMessageBox.Show("密码输入错误！", () => { this.Form.Password.Focus(); });
            }
        }
    }
}
