using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.SaleSystem.Proxy
{
	/// <summary>
	/// BusinessReportService 的服务代理类
	/// </summary>
	public class BusinessReportServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造BusinessReportService服务的代理
		/// </summary>
		public BusinessReportServiceProxy() :base("CarpaServer/CarpaServer.SaleSystem.BusinessReportService.ajax") {
		}
	}
}
