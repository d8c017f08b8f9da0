/*
 * Proxy for the BatchDeleteBtypeService endpoint. BatchDeleteBtype sends the caller's IList as one
 * value under btypelist and hands a HashObject reply to onSuccess.
 */
using System.Collections;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Base;

namespace CarpaServer.Base.Proxy
{
	public class BatchDeleteBtypeServiceProxy : PageServiceProxy
	{
		public BatchDeleteBtypeServiceProxy()
			: base("CarpaServer/CarpaServer.Base.BatchDeleteBtypeService.ajax")
		{
		}

		public void BatchDeleteBtype(IList btypelist, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("BatchDeleteBtype", new HashObject(new string[1]{"btypelist"}, new object[1]{btypelist}), onSuccess);
		}

	}
}
