/*
 * Passes the GiveBillService ajax path to GoodsBillServiceProxy, which provides every call this
 * proxy has.
 */
using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Vch.Proxy
{
	public class GiveBillServiceProxy : GoodsBillServiceProxy
	{
		public GiveBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.GiveBillService.ajax"){}
	}
}
