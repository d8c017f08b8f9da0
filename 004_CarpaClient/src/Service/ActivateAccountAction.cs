/*
 * Shows whether the account is activated and toggles it on the server. The state is read from
 * ServerContext["state"] when the page starts and again when the button is pressed. The request is
 * asynchronous, and the result is reported in a message box.
 */
using System;
using CarpaServer.Service;
using CarpaServer.Service.Proxy;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;


using CarpaClient.Service;
using SelneFen.Service;
namespace CarpaClient.Service
{
	public class ActivateAccountAction : PageAction<ActivateAccountForm, ActivateAccountServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			
			// Only "1" counts as activated; any other value shows the inactive label and an
			// "activate" button.
			if (ServerContext["state"].ToString()=="1")
			{
				Form.state.Text = "激活";
				Form.Active.Text = "取消激活";
			}
			else
			{
				Form.state.Text = "未激活";
				Form.Active.Text = "激活";
			}
		}

		public void ActiveAccount(object sender, EventArgs e)
		{
			// "0" sends an activate request; every other state sends a deactivate request.
			if (ServerContext["state"].ToString()=="0")
			{
				Service.ModflyActived(true, result => 
				{
					if(result)
					{
						// On success the form closes from the message box callback; on failure it
						// stays open.
						MessageBox.Show("激活成功！", ()=> Form.Close());
					}
					else
					{
						MessageBox.Show("激活失败！");
					}
				});
			}
			else
			{
				Service.ModflyActived(false, result => 
				{
					if(result)
					{
						MessageBox.Show("取消激活成功！", ()=> Form.Close());
					}
					else
					{
						MessageBox.Show("取消激活失败！");
					}
				});
			}
		}
		
		
		
		public ActivateAccountAction(ActivateAccountForm form) : base(form) { }
		public ActivateAccountAction() { }

		protected override ActivateAccountForm CreateForm()
		{
			return GamlReader.LoadForm<ActivateAccountForm>("Service/ActivateAccount.gaml");
		}
	}
}
