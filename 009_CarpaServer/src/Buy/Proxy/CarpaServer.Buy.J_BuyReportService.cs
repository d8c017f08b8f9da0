namespace CarpaServer.Buy.Proxy
{
	using Carpa;
	using Carpa.Collections;
	using Carpa.Net;
	
	using CarpaServer.Buy;

	/// <summary>
	/// 采购报表
	/// </summary>
	public class J_BuyReportServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 采购报表
		/// </summary>
		public J_BuyReportServiceProxy() : base("CarpaServer/CarpaServer.Buy.J_BuyReportService.ajax") {		
		}
				
	}
}
