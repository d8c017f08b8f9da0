/*
 * Sends obj whole to the AtypeStartEdit1Save operation and passes the Int32 result only to
 * onSuccess; there is no returning form.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy
{
	public class AtypeStartEdit1ServiceProxy : PageServiceProxy
	{
		public AtypeStartEdit1ServiceProxy()
			: base("CarpaServer/CarpaServer.Service.AtypeStartEdit1Service.ajax")
		{
		}
	
		public void AtypeStartEdit1Save(IHashObject obj, WebServiceSucceedEventHandler<Int32> onSuccess)
		{
			base.Invoke<Int32>("AtypeStartEdit1Save", new HashObject(new String[] { "obj" }, new Object[] { obj }), onSuccess, null);
		}
	}
}
