/*
 * Binds a page service proxy to the EshopLoginToWebService ajax path and declares no remote calls.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Carpa.Runtime.Jdo;

namespace CarpaServer.ShopExchange.Proxy
{
	public class EshopLoginToWebServiceProxy : Carpa.Net.PageServiceProxy
	{
		public EshopLoginToWebServiceProxy() : base("CarpaServer/CarpaServer.ShopExchange.EshopLoginToWebService.ajax")
		{
		}
	}
}
