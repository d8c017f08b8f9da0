/*
 * Sends one text message to a batch of business-unit phone numbers. doNewbtype opens a unit picker
 * limited to contacts with a cell phone and fills the grid from the service. doSend joins every
 * valid number in the grid into a comma-separated list and checks that a cloud SMS account is
 * bound. It then sends the trimmed content, reports the result code, and clears the grid and text
 * afterwards.
 */
using Carpa.Collections;
#pragma warning disable 1591
#region 引用
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using Carpa.Net;
using CarpaClient.Plug;
using CarpaServer.TorlenorSms.Proxy;
#endregion
namespace CarpaClient.TorlenorSms
{
	public class SmsBtypeBatchSendAction : PageAction<SmsBtypeBatchSendForm,SmsBtypeBatchSendServiceProxy> {
	
	#region Initialize
	/// <summary>
	/// 初始化
	/// </summary>
	public override void Initialize() {
		base.Initialize();
	}
	#endregion
		#region 发送
		internal void doSend(object sender, EventArgs e)
		{
			string phonelist=string.Empty;
			string msg;
			IList detailrows = Form.Grid.SaveData();//获取详情数据
			// An empty grid is rejected before any number is checked.
			UIUtils.CheckError(detailrows.Count <= 0, "【系统提示】\n\n请选择要发送短信的手机号！");
			for(int i=0;i<detailrows.Count;i++)
			{
				IHashObject singlerow = (HashObject)detailrows[i];
				// Numbers that fail the phone rule are skipped without notice; only valid ones
				// join the list.
				if(AppUtilsClient.checkPhoneNumberIsValid(singlerow["cellphone"].ToString()))//如果符合手机号规则
				{
					// Joins with commas and no trailing comma, so valid numbers A then B give
					// "A,B".
					phonelist=string.IsNullOrEmpty(phonelist)?singlerow["cellphone"].ToString():phonelist+","+singlerow["cellphone"].ToString();	
				}
			}
			// If no row passed the phone rule, sending stops here.
			UIUtils.CheckError(string.IsNullOrEmpty(phonelist), "【系统提示】\n\n选择的手机号不符合要求，请确认！");
			// Both the cloud SMS user code and app key must be set before anything is sent.
			UIUtils.CheckError(string.IsNullOrEmpty(SysData.hyyunsms_usercode) || string.IsNullOrEmpty(SysData.hyyunsms_appkey),"未绑定云短信，不能发送短信！");
			msg = string.Empty;
			IHashObject data = Form.SaveData(false, true);
			Service.ShowWaiting(Form, "请稍候...");
			Service.doSendSms(phonelist,Form.content.Text.Trim(),delegate(string r)
			{
				// Result code "0" reports success and "-1" failure; any other code is reported as
				// an exception.
				if (r == "0")
				{
					msg = "成功";
				}
				else if (r == "-1")
				{
					msg = "失败";
				}
				else
				{
					msg = "异常";
				}
				MessageBox.Show(string.Format("【系统提示】\n\n短信发送{0}！",msg), delegate()
				{
					// The grid and content are cleared whatever the result, once the message is
					// closed.
					Form.Grid.DataSource = null;
					Form.content.Text = "";
					Form.content.Value = "";
				});
			});
		}
		#endregion
		#region 明细表的自定义函数
		/// <summary>
		/// 明细表—删除行
		/// </summary>
		public void DoDeleteRowData(object sender, RowDeleteColumnClickEventArgs e)
		{
			var rowdata = e.RowData as IHashObject;
			if (rowdata == null) rowdata = new HashObject();
			if(rowdata.Count>0)
			{
				 
			}
		}
		#endregion

		#region 选择往来单位
		public void doNewbtype(Object sender, EventArgs e)
		{
			// Reuses the shared more-info picker, configured through PageParams with empty filter,
			// branch and bill-type settings.
			Galbenia.Windows.Controls.PageAction action = ObjectFactory.Create<CarpaClient.Common.SearchMoreInfoAction>(typeof(CarpaClient.Common.SearchMoreInfoAction));
			action.PageParams["btypelx"] = "3";
			action.PageParams["strflag"] = "B";
			action.PageParams["filterstr"] = "";
			action.PageParams["stypeid"] = "";
			action.PageParams["durl"] = string.Empty;
			action.PageParams["dbilltypeflag"] = string.Empty;
			action.PageParams["cellflag"] = "1";//是否查询只有手机号的客户和供应商
			action.ExecuteModal();
			((SearchMoreInfoForm)action.Form).Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
			{
				string typeid = ((object)((SearchMoreInfoForm)action.Form).typeid.Value).ToString();
				string fullname = ((object)((SearchMoreInfoForm)action.Form).fullname.Value).ToString();
				string usercode = ((object)((SearchMoreInfoForm)action.Form).usercode.Value).ToString();
				string cellphone = ((object)((SearchMoreInfoForm)action.Form).cellphone.Value).ToString();
				var list = Form.Grid.DataSource;
				// The service returns the unit list for the picked typeid, and the callback
				// replaces the grid's data with it.
				Service.getBtypelistForSms(typeid,delegate(System.Collections.IList returnvalue)
				{
					list = returnvalue;
					Form.Grid.Refresh(list);
				});
				// Refreshes with the data the grid already had; the callback above replaces it
				// with the service's list when it runs.
				Form.Grid.Refresh(list);
			};
		}
			#endregion

		public SmsBtypeBatchSendAction(SmsBtypeBatchSendForm form)
			: base(form)
		{
		}

		public SmsBtypeBatchSendAction()
		{
		}

		protected override SmsBtypeBatchSendForm CreateForm()
		{
			return GamlReader.LoadForm<SmsBtypeBatchSendForm>("TorlenorSms/SmsBtypeBatchSend.gaml");
		}
	}
}
