/*
 * Edits per-user MAC address, disk number and IP restrictions in a grid and saves every row
 * through the service. The ntype page parameter picks one of two modes. Without it, the IP column
 * and field are hidden and an enabled row needs a MAC address or disk number. With it, the page is
 * retitled as an operator clock-in address limit, an IP address also satisfies the rule, and a
 * non-null IP is format-checked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.Service.Proxy;
namespace CarpaClient.Service
{
	public class UserMacInfoAction : PageAction<UserMacInfoForm,UserMacInfoServiceProxy>
	{
		#region Initialize 页面初始化
		public override void Initialize()
		{
			base.Initialize();
			if(!PageParams.ContainsKey("ntype"))
			{
				Form.grid.FindColumn("IPAddress").IsVisible = false;
				Form.ip.IsVisible = false;	
			}
			else
			{
				Form.tablename.Text ="操作员打卡地址限制";
				Form.Title = "操作员打卡地址限制";
				Form.tabletext.Text = "（注意：如果要限制操作员打卡地址，则MAC地址、硬盘号或IP地址必须输入其中一个）";
			}
			
		}
		#endregion
		
		#region doConfirm 确认
		/// <summary>
		/// Rules apply only to rows whose validatelogin is true, and messages use 1-based row
		/// numbers. After the loop, every row is sent to the service, and the pager refreshes once
		/// the success message is closed.
		/// </summary>
		public void doConfirm(object sender,EventArgs e)
		{
			IList savedata = Form.grid.SaveData();
			for (int i = 0; i < savedata.Count; i++)
			{
				IHashObject data = (IHashObject)savedata[i];
				if(!PageParams.ContainsKey("ntype"))
				{
					UIUtils.CheckError(Convert.ToBoolean(data["validatelogin"])&&(string.IsNullOrEmpty(data["macaddress"].ToString())&&string.IsNullOrEmpty(data["harddiskno"].ToString())),
				                   string.Format("第 {0} 行 MAC地址和硬盘号两者必须输入一个！", i + 1));
				
				}
				else
				{
					UIUtils.CheckError(Convert.ToBoolean(data["validatelogin"])&&(string.IsNullOrEmpty(data["macaddress"].ToString())&&string.IsNullOrEmpty(data["harddiskno"].ToString())&&string.IsNullOrEmpty(Convert.ToString(data["ipaddress"]))),
					                   string.Format("第 {0} 行 MAC地址、硬盘号或IP地址必须输入一个！", i + 1));
					// Only rows with a non-null ipaddress get the IP format check; a false result
					// stops before anything is saved.
					if(data["ipaddress"]!=null)
					{
						if(!CheckIPAddress(data,i))
							return;
					}
				}
			}
			Service.SaveData(savedata, delegate(int rows) {
				MessageBox.Show("数据保存成功！", delegate {
					Form.grid.Pager.Refresh();
				});
			});
		}
		#endregion
		public bool CheckIPAddress(IHashObject data,int i)
		{
			char[] ch ={ '.' };
			data["ipaddr"] = data["ipaddress"];
			string ipAddress =  data["ipaddr"].ToString();
			if (ipAddress != "")
			{
				string[] sArray = ipAddress.Split(ch);
				if (sArray.Length != 4)
				{
					UIUtils.CheckError(true,"第"+(i+1)+"条记录的IP地址格式不正确！");
				}
				string ipAD1 = sArray[0];
				string ipAD2 = sArray[1];
				string ipAD3 = sArray[2];
				string ipAD4 = sArray[3];
				if(!AppUtils.IsNumber(ipAD1) || !AppUtils.IsNumber(ipAD2) || !AppUtils.IsNumber(ipAD3) || !AppUtils.IsNumber(ipAD4))
				{
					UIUtils.CheckError(true,"IP地址必为数字 \n 第"+(i+1)+"条记录的IP地址格式不正确！");
				}
				int ip1;
				// TryParse leaves 0 when parsing fails; non-numeric parts are reported by the
				// IsNumber check above.
				int.TryParse(ipAD1, out ip1);
				int ip2;
				int.TryParse(ipAD2, out ip2);
				int ip3;
				int.TryParse(ipAD3, out ip3);
				int ip4;
				int.TryParse(ipAD4, out ip4);
				if (ip1 > 223 || ip2 > 255 || ip3 > 255 || ip4 > 255)
				{
					UIUtils.CheckError(true,"第"+(i+1)+"条记录的IP地址范围不正确！");
				}
				if (ip1 == 0)
				{
					UIUtils.CheckError(true,"IP地址第一位不能为0 \n第"+(i+1)+"条记录的IP地址格式不正确！");
				}
			}
			return true;
		}
		#region UserMacInfoAction  
		public UserMacInfoAction(UserMacInfoForm form) : base(form)
		{
		}
		public UserMacInfoAction()
		{
		}
		#endregion
		
		#region CreateForm 创建窗口
		protected override UserMacInfoForm CreateForm()
		{
			return GamlReader.LoadForm<UserMacInfoForm>("Service/UserMacInfo.gaml");
		}
		#endregion
	}
}
