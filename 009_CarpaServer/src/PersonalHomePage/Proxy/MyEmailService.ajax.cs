/*
 * Proxy bound to the email service path, with no operations of its own.
 */
using Carpa.Collections;

namespace CarpaServer.PersonalHomePage.Proxy {
	/// <summary>
	/// 我的邮件 MyEmailService WEB服务代理
	/// </summary>
	public class MyEmailServiceProxy : Carpa.Net.PageServiceProxy {
		
		public MyEmailServiceProxy() : base("CarpaServer/CarpaServer.PersonalHomePage.MyEmailService.ajax") {
		}
	}
}
