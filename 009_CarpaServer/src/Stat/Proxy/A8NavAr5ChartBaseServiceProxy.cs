/*
 * Client proxy tied to the Stat A8NavAr5ChartBaseService ajax address, adding no calls beyond
 * PageServiceProxy.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stat.Proxy
{
	/// <summary>
	/// A8NavAr5ChartBaseServiceProxy
	/// </summary>
	public class A8NavAr5ChartBaseServiceProxy : PageServiceProxy
	{
		public A8NavAr5ChartBaseServiceProxy() : base("CarpaServer/CarpaServer.Stat.A8NavAr5ChartBaseService.ajax") { }
		
	}
}
