/*
 * Page service proxy bound to the Sale SaleCostCxBillConfigService ajax endpoint, with no calls of
 * its own.
 */
namespace CarpaServer.Sale.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	public class SaleCostCxBillConfigServiceProxy : PageServiceProxy
	{
 public SaleCostCxBillConfigServiceProxy() : base("CarpaServer/CarpaServer.Sale.SaleCostCxBillConfigService.ajax")
 {
 }
	}
}
