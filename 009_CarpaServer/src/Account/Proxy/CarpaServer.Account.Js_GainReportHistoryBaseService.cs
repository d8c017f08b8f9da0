using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// CarpaServer.Account.Js_GainReportHistoryBaseService远程代理类
	/// </summary>
	public class Js_GainReportHistoryBaseServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 接口地址：CarpaServer/CarpaServer.Account.Js_GainReportHistoryBaseService.ajax
		/// </summary>
		public Js_GainReportHistoryBaseServiceProxy() : base("CarpaServer/CarpaServer.Account.Js_GainReportHistoryBaseService.ajax")
		{
		}
	}
}
