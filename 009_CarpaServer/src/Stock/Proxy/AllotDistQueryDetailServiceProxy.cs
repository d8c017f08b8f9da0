/*
 * Binds a PageServiceProxy to the AllotDistQueryDetailService ajax endpoint and adds no methods of
 * its own.
 */
using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Stock.Proxy
{
	public class AllotDistQueryDetailServiceProxy : Carpa.Net.PageServiceProxy
	{
		public AllotDistQueryDetailServiceProxy() : base("CarpaServer/CarpaServer.Stock.AllotDistQueryDetailService.ajax"){}
	}
}
