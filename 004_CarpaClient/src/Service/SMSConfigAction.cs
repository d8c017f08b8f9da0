/*
 * Handles the SMS platform settings page. Test, save and recharge each read the form, require a
 * platform, an account and a password, then ask the service for the platform configuration with
 * those credentials. A reply that is non-empty and not the text "null" counts as success. Save
 * then stores the credentials with that reply and refreshes the form, while recharge turns the
 * reply into a recharge address opened in a new browser window. The other buttons open fixed pages
 * in a new window or refresh the form.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service;
using Carpa.Collections;
using System.Windows.Browser;
using Galbenia.Windows.Common;

namespace CarpaClient.Service
{
	/// <summary>
	/// 客户端处理逻辑
	/// </summary>
	public class SMSConfigAction : PageAction<SMSConfigForm, CarpaServer.Service.Proxy.SMSConfigServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}

		#region 成语
		internal void btnTest(object sender, EventArgs e)
		{
			IHashObject obj = Form.SaveData();
			string companyname = Form.SMSCompany.SelectedText;
			// A platform value of "-1" is treated as no selection, the same as an empty or missing
			// value.
			UIUtils.CheckError((obj.GetValue<string>("smscompany", null) == "" || obj.GetValue<string>("smscompany", null) == null || obj.GetValue<string>("smscompany", null) == "-1"), "请选择短信平台！");
			UIUtils.CheckError((obj.GetValue<string>("smsusercode", null) == "" || obj.GetValue<string>("smsusercode", null) == null), "请输入账号！");
			UIUtils.CheckError((obj.GetValue<string>("smsuserpassword", null) == "" || obj.GetValue<string>("smsuserpassword", null) == null), "请输入密码！");

			// The connection test runs only when the selected platform's display text equals this
			// literal name, so for any other platform the button does nothing after validation.
			if(companyname=="叮咚云")			
			Service.GetSMSCompanyConfig(obj.GetValue<string>("smsusercode", null),obj.GetValue<string>("smsuserpassword", null), (re) =>
				{
					if (re != null && re != "" && re != "null")
						MessageBox.Show("连接成功！");
					else
						MessageBox.Show("连接失败！");
				});

		}
		internal void btnSave(object sender, EventArgs e)
		{
			IHashObject obj = Form.SaveData();
			string result=string.Empty;
			string companyname = Form.SMSCompany.SelectedText;
			UIUtils.CheckError((obj.GetValue<string>("smscompany", null) == "" || obj.GetValue<string>("smscompany", null) == null || obj.GetValue<string>("smscompany", null) == "-1"), "请选择短信平台！");
			UIUtils.CheckError((obj.GetValue<string>("smsusercode", null) == "" || obj.GetValue<string>("smsusercode", null) == null), "请输入账号！");
			UIUtils.CheckError((obj.GetValue<string>("smsuserpassword", null) == "" || obj.GetValue<string>("smsuserpassword", null) == null), "请输入密码！");

			// The same gate as the test applies: other platforms pass validation but nothing is
			// saved.
			if(companyname=="叮咚云")
			Service.GetSMSCompanyConfig(obj.GetValue<string>("smsusercode", null),obj.GetValue<string>("smsuserpassword", null), re =>
				{
					if(re!=null&&re!="" && re!="null")
						{
							// The configuration reply is stored together with the credentials, the
							// platform value and its display text.
							Service.SaveSMSConfig(obj.GetValue<string>("smsusercode", null),obj.GetValue<string>("smsuserpassword", null),obj.GetValue<string>("smscompany", null),companyname,re);
							MessageBox.Show("保存成功！");
							// The form is refreshed to show the stored settings.
							Form.Refresh();
						}
					else
					{
						MessageBox.Show("保存失败！");
					}
				});

		}

		internal void btnRefesh(object sender, EventArgs e)
		{
			Form.Refresh();
		}
		#endregion
		#region 成语

		/// <summary>
		/// The link is filled in only when the user name label has text; otherwise it shows a bare
		/// scheme and is disabled.
		/// </summary>
		internal void doLoad(object sender, EventArgs e)
		{
			if (Form.lblUserName.Text.Length > 0)
			{
				Form.lblurl.Text = @"http://www.dingdongcloud.com";
				Form.lblurl.Url = @"http://www.dingdongcloud.com";
			}
			else
			{
				Form.lblurl.Text = "http://";
				Form.lblurl.IsEnabled = false;
			}
		}
		internal void btnZhuCe(object sender, EventArgs e)
		{
			HtmlPage.PopupWindow(new Uri(@"http://agent.dingdongcloud.com/ixnorel/ixnorelRegister"), "_blank", null);
		}
		internal void btnMoney(object sender, EventArgs e)
		{
			IHashObject obj = Form.SaveData();
			string resulet = string.Empty;
			string companyname = Form.SMSCompany.SelectedText;
			UIUtils.CheckError((obj.GetValue<string>("smscompany", null) == "" || obj.GetValue<string>("smscompany", null) == null || obj.GetValue<string>("smscompany", null) == "-1"), "请选择短信平台！");
			UIUtils.CheckError((obj.GetValue<string>("smsusercode", null) == "" || obj.GetValue<string>("smsusercode", null) == null), "请输入账号！");
			UIUtils.CheckError((obj.GetValue<string>("smsuserpassword", null) == "" || obj.GetValue<string>("smsuserpassword", null) == null), "请输入密码！");
			// Unlike test and save, this lookup is not limited to one platform name.
			Service.GetSMSCompanyConfig(obj.GetValue<string>("smsusercode", null), obj.GetValue<string>("smsuserpassword", null), re =>
	        {
				if (re != null && re != "" && re != "null")
				{
					// The recharge address is requested only after the configuration reply is
					// valid, and an empty or "null" address gets its own message.
					string url = Service.GetSMSRecharge(re);
					if(url!=null && url!="" && url !="null")
					{
						HtmlPage.PopupWindow(new Uri(url), "_blank", null);
					}
					else
					{
						MessageBox.Show("获取客户充值链接失败！");
					}
				}
				else
				{
					MessageBox.Show("获取客户信息失败！");
				}
			});
		}
		
		internal void btnService(object sender, EventArgs e)
		{
			HtmlPage.PopupWindow(new Uri(@"http://wpa.qq.com/msgrd?v=3&uin=100000001&site=qq&menu=yes"), "_blank", null);
		}
		#endregion

		#region 构造函数

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="form">客户端窗体对象</param>
		public SMSConfigAction(SMSConfigForm form) : base(form) { }
		/// <summary>
		/// 构造函数
		/// </summary>
		public SMSConfigAction() { }

		/// <summary>
		/// 创建客户端窗体对象
		/// </summary>
		protected override SMSConfigForm CreateForm()
		{
			return GamlReader.LoadForm<SMSConfigForm>("Service/SMSConfig.gaml");
		}

		#endregion
	}
}
