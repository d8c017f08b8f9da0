/*
 * Proxy that only binds the already-audited list service path and declares no operations.
 */
using Carpa.Collections;

namespace CarpaServer.PersonalHomePage.Proxy {
	/// <summary>
	/// wws_user_waitaudit_view WEB服务代理
	/// </summary>
	public class MyAreadyAuditListServiceProxy : Carpa.Net.PageServiceProxy {
		
		public MyAreadyAuditListServiceProxy() : base("CarpaServer/CarpaServer.PersonalHomePage.MyAreadyAuditListService.ajax") {
		}
	}
}
