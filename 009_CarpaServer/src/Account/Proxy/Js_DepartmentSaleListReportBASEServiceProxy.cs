/*
 * Page service proxy bound to the Js_DepartmentSaleListReportBASEService ajax endpoint, adding no
 * calls beyond its base class.
 */
namespace CarpaServer.Account.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	public class Js_DepartmentSaleListReportBASEServiceProxy : PageServiceProxy
	{
 public Js_DepartmentSaleListReportBASEServiceProxy() : base("CarpaServer/CarpaServer.Account.Js_DepartmentSaleListReportBASEService.ajax")
 {
 }
	}
}
