/*
 * Page service proxy bound to the Invoice InvoiceBillConfigService ajax endpoint, with no calls of
 * its own.
 */
namespace CarpaServer.Invoice.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	public class InvoiceBillConfigServiceProxy : PageServiceProxy
	{
 public InvoiceBillConfigServiceProxy() : base("CarpaServer/CarpaServer.Invoice.InvoiceBillConfigService.ajax")
 {
 }
	}
}
