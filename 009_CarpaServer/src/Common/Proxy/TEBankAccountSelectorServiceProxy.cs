/*
 * Proxy for the TEBankAccountSelectorService endpoint. GetSearchDataIdenty comes in two forms: one
 * passes the HashObject reply to onSuccess and the other returns it. Both wrap the caller's par
 * map as the single argument.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Common;

namespace CarpaServer.Common.Proxy
{
	public class TEBankAccountSelectorServiceProxy : PageServiceProxy
	{
		public TEBankAccountSelectorServiceProxy()
			: base("CarpaServer/CarpaServer.Common.TEBankAccountSelectorService.ajax")
		{
		}

		public void GetSearchDataIdenty(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("GetSearchDataIdenty", new HashObject(new string[1]{"par"}, new object[1]{par}), onSuccess);
		}

		public IHashObject GetSearchDataIdenty(IHashObject par)
		{
			return Invoke<IHashObject>("GetSearchDataIdenty", new HashObject(new string[1]{"par"}, new object[1]{par}));
		}

	}
}
