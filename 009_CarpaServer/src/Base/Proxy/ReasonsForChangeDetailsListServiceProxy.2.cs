/*
 * Client proxy for the ReasonsForChangeDetailsListService ajax path; its only call, doSave, sends
 * a list and hands a bool result to a callback.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Carpa.Runtime.Jdo;
using System.Collections;

namespace CarpaServer.Base.Proxy
{
	public class ReasonsForChangeDetailsListServiceProxy : Carpa.Net.PageServiceProxy
	{
		public ReasonsForChangeDetailsListServiceProxy() : base("CarpaServer/CarpaServer.Base.ReasonsForChangeDetailsListService.ajax")
		{
		}

		/// <summary>
		/// The whole list goes under the single key "par"; the proxy passes it on without reading
		/// its items.
		/// </summary>
		public void doSave(IList par, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("doSave", new HashObject(new string[]{"par"}, new object[]{par}), onSuccess);
		}
	}
}
