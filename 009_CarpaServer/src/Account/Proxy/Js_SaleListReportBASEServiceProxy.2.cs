using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// Only binds the service path; no operations are declared.
	/// </summary>
	public class Js_SaleListReportBASEServiceProxy : PageServiceProxy
	{
		public Js_SaleListReportBASEServiceProxy() : base("CarpaServer/CarpaServer.Account.Js_SaleListReportBASEService.ajax") { }
	} // End of class Js_SaleListReportBASEServiceProxy
} // End of namespace CarpaServer.Account.Proxy
