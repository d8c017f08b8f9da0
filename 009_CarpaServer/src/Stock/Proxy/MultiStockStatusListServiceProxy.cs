/*
 * Calls the ShowCheckStock operation of the service at its path, sending data whole and passing
 * the returned string to onSuccess.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy
{
	public class MultiStockStatusListServiceProxy : PageServiceProxy
	{
		public MultiStockStatusListServiceProxy()
			: base("CarpaServer/CarpaServer.Stock.MultiStockStatusListService.ajax")
		{
		}
	
		public void ShowCheckStock(IHashObject data, WebServiceSucceedEventHandler<String> onSuccess)
		{
			base.Invoke<String>("ShowCheckStock", new HashObject(new String[] { "data" }, new Object[] { data }), onSuccess, null);
		}
	}
}
