/*
 * Binds a PageServiceProxy to the InOutStockTotalDetailService ajax endpoint and declares no
 * calls.
 */
using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Repair.Proxy
{
	public class InOutStockTotalDetailServiceProxy : Carpa.Net.PageServiceProxy
	{
		public InOutStockTotalDetailServiceProxy() : base("CarpaServer/CarpaServer.Repair.InOutStockTotalDetailService.ajax"){}
	}
}
