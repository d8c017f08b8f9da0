/*
 * Points a PageServiceProxy at the InvoiceBillConfigService ajax endpoint and adds no methods.
 */
using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Invoice.Proxy
{
	public class InvoiceBillConfigServiceProxy : Carpa.Net.PageServiceProxy
	{
		public InvoiceBillConfigServiceProxy() : base("CarpaServer/CarpaServer.Invoice.InvoiceBillConfigService.ajax"){}
	}
}
