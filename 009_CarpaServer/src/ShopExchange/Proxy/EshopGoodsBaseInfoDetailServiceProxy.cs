/*
 * Proxy for EshopGoodsBaseInfoDetailService exposing DoUpdateService, which sends a list and
 * receives a hash object through a callback.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;
using System.Windows.Controls;

namespace CarpaServer.ShopExchange.Proxy
{
	using Carpa.Net;


	public class EshopGoodsBaseInfoDetailServiceProxy : PageServiceProxy
	{
		public EshopGoodsBaseInfoDetailServiceProxy() : base("CarpaServer/CarpaServer.ShopExchange.EshopGoodsBaseInfoDetailService.ajax")
		{
		}

		public void DoUpdateService(IList data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// The IList goes as a single value under "data". System.Collections is imported here
			// for this non-generic IList type.
			Invoke<IHashObject>("DoUpdateService", new HashObject(new String[]{"data"}, new Object[]{data}), onSuccess, null);
		}
	}
}
