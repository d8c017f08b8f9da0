using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
	///<summary>
	///class SendMessageServiceProxy
	///短信发送服务代理
	///</summary>
	public class SendMessageServiceProxy : PageServiceProxy
	{
		///<summary>
		///构造函数
		///</summary>
		public SendMessageServiceProxy(): base("CarpaServer/CarpaServer.Common.SendMessageService.ajax"){}
	
		///<summary>
		///验证短信网关账号及密码
		///</summary>
		///<param name="Account">账号</param>
		///<param name="Password">密码</param>
		///<param name="onSuccess">操作成功的回调方法</param>
		public void Verify(string Account, string Password, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// The account and password are passed as plain values in the argument table under the
			// exact keys "Account" and "Password", which the server matches by name, including
			// case.
			base.Invoke<bool>("Verify", new Carpa.Collections.HashObject(new string[2]{"Account", "Password"}, new object[2]{Account, Password}), onSuccess, null);
		}
	
		///<summary>
		///验证短信网关账号及密码
		///</summary>
		///<param name="Account">账号</param>
		///<param name="Password">密码</param>
		public bool Verify(string Account, string Password)
		{
			// The blocking form returns the server's bool directly; the async form delivers the
			// same bool through onSuccess.
			return base.Invoke<bool>("Verify", new Carpa.Collections.HashObject(new string[2]{"Account", "Password"}, new object[2]{Account, Password}));
		}
	
		///<summary>
		///根据筛选出的手机列表信息提取需要发送的短信的手机号，执行发送短信功能
		///</summary>
		///<param name="PhoneList">接收短信的手机号</param>
		///<param name="Message">发送的短信信息</param>
		///<param name="RevCount">接收短信的数目</param>
		///<param name="SmsCount">发送短信的数目</param>
		///<param name="onSuccess">操作成功的回调方法</param>
		public void sendMessage(string PhoneList, string Message, int RevCount, int SmsCount, WebServiceSucceedEventHandler<string> onSuccess)
		{
			// The two counts are sent as ints alongside the phone list and message; the four names
			// and four values are paired by position, so they must be kept in the same order.
			base.Invoke<string>("sendMessage", new Carpa.Collections.HashObject(new string[4]{"PhoneList", "Message", "RevCount", "SmsCount"}, new object[4]{PhoneList, Message, RevCount, SmsCount}), onSuccess, null);
		}
	
		///<summary>
		///根据筛选出的手机列表信息提取需要发送的短信的手机号，执行发送短信功能
		///</summary>
		///<param name="PhoneList">接收短信的手机号</param>
		///<param name="Message">发送的短信信息</param>
		///<param name="RevCount">接收短信的数目</param>
		///<param name="SmsCount">发送短信的数目</param>
		public string sendMessage(string PhoneList, string Message, int RevCount, int SmsCount)
		{
			// This returns the server's string reply directly. It builds the same four-entry table
			// as the async overload, so edit both together.
			return base.Invoke<string>("sendMessage", new Carpa.Collections.HashObject(new string[4]{"PhoneList", "Message", "RevCount", "SmsCount"}, new object[4]{PhoneList, Message, RevCount, SmsCount}));
		}
	
	}
}
