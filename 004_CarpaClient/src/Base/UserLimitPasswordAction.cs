/*
 * Shows a password form filled in from the page parameters "efullname" and "password". On confirm,
 * it sends the trimmed password with the page's "etypeid" to the service's SavePassword. The form
 * closes with DoOk inside the completion callback.
 */
using System;
using System.Windows.Controls;
using CarpaServer;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows;
using Carpa.Net;
using CarpaClient;

namespace CarpaClient.Base
{
	public class UserLimitPasswordAction : PageAction<UserLimitPasswordForm, UserLimitPasswordServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			
			Form.UserName.Text = this.PageParams.GetValue<string>("efullname");
			Form.Password.Text = this.PageParams.GetValue<string>("password");
		}
		
		internal void DoConfirmClick(object sender, EventArgs e)
		{
			String cEtypeID = this.PageParams.GetValue<string>("etypeid");
			String cPassword = Form.Password.Text.Trim();
			this.Service.SavePassword(cEtypeID, cPassword, SavePasswordCompleted);
		}

        public UserLimitPasswordAction(UserLimitPasswordForm form)
            : base(form) {
        }

        public UserLimitPasswordAction() {
        }

        protected override UserLimitPasswordForm CreateForm() {
			    return GamlReader.LoadForm<UserLimitPasswordForm>("Base/UserLimitPassword.gaml");
        }

		/// <summary>
		/// A nonzero retValue is the case handed to CheckError with the database-failure message;
		/// zero means the save succeeded.
		/// </summary>
		private void SavePasswordCompleted(int retValue){
            UIUtils.CheckError(retValue != 0, "数据库操作失败，请稍后再试！");
            this.Form.DoOk();
		}
	}
}
