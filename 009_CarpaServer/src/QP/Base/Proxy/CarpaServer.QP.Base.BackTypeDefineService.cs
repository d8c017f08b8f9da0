/*
 * Calls the remote DelData operation at the base proxy's endpoint and passes its integer result to
 * a success callback.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy
{
	public class BackTypeDefineServiceProxy : PageServiceProxy
	{
		public BackTypeDefineServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Base.BackTypeDefineService.ajax")
		{
		}
		public void DelData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			// The argument is sent under the single key "data".
			Invoke<int>("DelData", new HashObject(new String[]{"data"},new Object[]{data}),onSuccess,null);
		}
	}
}
