using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.ReportSelectorBase.Proxy
{
	/// <summary>
	/// CarpaServer.ReportSelectorBase.RSBaseInfoServiceProxy
	/// </summary>
	public class RSBaseInfoServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// RSBaseInfoServiceProxy类的构造函数
		/// </summary>
		public RSBaseInfoServiceProxy() : base("CarpaServer/CarpaServer.ReportSelectorBase.RSBaseInfoService.ajax") { }
	}
}
