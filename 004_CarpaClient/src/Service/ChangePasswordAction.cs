/*
 * Runs a password-change form loaded from a GAML layout. On confirm, doOk saves the form data and
 * checks it before sending it to the service. When the service answers, its callback reports the
 * result and closes the form.
 */
using CarpaClient.Controls;
using System;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
	/// <summary>
	/// 修改密码Action
	/// </summary>
    public class ChangePasswordAction : PageAction<ChangePasswordForm,CarpaServer.Service.Proxy.ChangePasswordServiceProxy>
    {
        public ChangePasswordAction(ChangePasswordForm form)
            : base(form)
        {
        }

        public ChangePasswordAction()
        {
        }

        protected override ChangePasswordForm CreateForm()
        {
            return GamlReader.LoadForm<ChangePasswordForm>("Service/ChangePassword.gaml");
        }

		public override void Initialize()
		{
			base.Initialize();
		}

		internal void doOk(object sender, EventArgs e)
		{
			var PageParams = Form.SaveData();
			// Each of the three entries is rejected above 20 characters, so a 21-character entry
			// stops here and nothing is sent.
			UIUtils.CheckError(PageParams.GetValue<string>("password").Length > 20, "密码长度不能超过20");
			UIUtils.CheckError(PageParams.GetValue<string>("npassword").Length > 20, "密码长度不能超过20");
			UIUtils.CheckError(PageParams.GetValue<string>("cpassword").Length > 20, "密码长度不能超过20");
			// Both reads default to an empty string, so two absent entries compare equal and pass
			// this check.
			UIUtils.CheckError(PageParams.GetValue<string>("npassword","")!=PageParams.GetValue<string>("cpassword",""), "新密码与确认密码不符");
			// The call is asynchronous, and the form stays open until the callback runs.
			Service.ChangePassword(PageParams, (success) =>
			{
				
                UIUtils.CheckAlert(success, "密码修改成功");
                Form.Close();
                
			});
		}

    }
}
