/*
 * Binds a PageServiceProxy to the SaleCostCxBillConfigService ajax endpoint and adds no further
 * members.
 */
using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Sale.Proxy
{
	public class SaleCostCxBillConfigServiceProxy : Carpa.Net.PageServiceProxy
	{
		public SaleCostCxBillConfigServiceProxy() : base("CarpaServer/CarpaServer.Sale.SaleCostCxBillConfigService.ajax"){}
	}
}
