/*
 * Proxy for the RemotePriceService address that exposes one call, DelRecord, which hands a hash
 * object to the service.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using System.Windows.Controls;

namespace CarpaServer.PriceProtect.Proxy
{
	using Carpa.Net;


	public class RemotePriceServiceProxy : PageServiceProxy
	{
		public RemotePriceServiceProxy() : base("CarpaServer/CarpaServer.PriceProtect.RemotePriceService.ajax")
		{
		}

		public void DelRecord(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess)
		{
			// The whole obj is sent as a single value under the key "obj", and the reply is read
			// back as an int.
			Invoke<int>("DelRecord", new HashObject(new String[]{"obj"}, new Object[]{obj}), onSuccess, null);
		}
	}
}
