/*
 * Asks for a new password twice for the card number passed in the cardno page parameter, then
 * closes the form and signals an OK result once the checks in DoOK have run.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Proxy;
using CarpaServer.Base.Proxy;
using CarpaClient.Report;
using CarpaClient.Common;
using CarpaClient.Base;


using Galbenia.Windows;
using CarpaClient.Bill;
using Carpa.Collections;
using CarpaClient.Custom;
namespace CarpaClient
{
	public class VipPwdPLFKAction : PageAction<VipPwdPLFKForm, VipPwdPLFKServiceProxy>
	{
		public VipPwdPLFKAction(VipPwdPLFKForm form) : base(form) { }

		public VipPwdPLFKAction() { }
		public override void Initialize()
		{


			base.Initialize();


			InitForm();
		}

		private void InitForm()
		{
			Form.CardNo.Text = PageParams.GetValue<string>("cardno", string.Empty);

		}
		internal void DoOK(object sender, EventArgs e)
		{

			// A non-empty entry made only of spaces is reported as an error.
			if (Form.NewPwd.Text.Length > 0 && Form.NewPwd.Text.Trim() == "")
			{

				UIUtils.CheckError(true,"空格不能做为密码，请重新录入");
			}
			// On a mismatch both boxes are cleared and focus returns to the first box before the
			// error is raised.
			if (Form.NewPwd.Text != Form.ReNewPwd.Text)
			{
				Form.NewPwd.Text = "";
				Form.ReNewPwd.Text = "";
				Form.NewPwd.Focus();
				UIUtils.CheckError(true, "新密码录入不一致，请重新录入");
			}
			Form.Close();
			Form.DoOk();


		}
		protected override VipPwdPLFKForm CreateForm()
		{
			return GamlReader.LoadForm<VipPwdPLFKForm>("VipPwdPLFK.gaml");
		}
		
	}
}
