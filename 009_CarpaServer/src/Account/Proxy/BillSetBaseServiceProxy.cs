/*
 * Client-side proxy that sends SaveAtype calls to the BillSetBaseService endpoint path given to
 * the base constructor.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{

	public class BillSetBaseServiceProxy : PageServiceProxy
	{
		public BillSetBaseServiceProxy()
			: base("CarpaServer/CarpaServer.Account.BillSetBaseService.ajax")
		{
		}

		public void SaveAtype(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// The argument goes out under the key "obj", and the result reaches onSuccess as an
			// IHashObject.
			Invoke<IHashObject>("SaveAtype", new HashObject(new String[] { "obj" }, new Object[] { obj }), onSuccess, null);
		}
	}
}
