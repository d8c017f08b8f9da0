/*
 * Binds a PageServiceProxy to the QueryTypeBuyInputService ajax endpoint and declares nothing
 * else.
 */
using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Stat.Proxy
{
	public class QueryTypeBuyInputServiceProxy : Carpa.Net.PageServiceProxy
	{
		public QueryTypeBuyInputServiceProxy() : base("CarpaServer/CarpaServer.Stat.QueryTypeBuyInputService.ajax"){}
	}
}
