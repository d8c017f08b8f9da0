/*
 * Binds GoodsBillServiceProxy to the Vch SaleInvoiceBillService path and adds nothing else, so its
 * operations are the inherited ones.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Vch.Proxy
{
	public class SaleInvoiceBillServiceProxy : GoodsBillServiceProxy
	{
		public SaleInvoiceBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.SaleInvoiceBillService.ajax")
		{
		}
	}
}
