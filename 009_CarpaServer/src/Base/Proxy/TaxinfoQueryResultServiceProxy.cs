/*
 * Proxy that sends a Delete request carrying an id to the TaxinfoQueryResultService path. The
 * Boolean result is typed only for the onSuccess callback, since there is no direct-return
 * overload.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class TaxinfoQueryResultServiceProxy : Carpa.Net.PageServiceProxy
    {
        public TaxinfoQueryResultServiceProxy() : base("CarpaServer/CarpaServer.Base.TaxinfoQueryResultService.ajax") { }   

		
		public void Delete(object id, WebServiceSucceedEventHandler<Boolean> onSuccess) {
			
			Invoke<Boolean>("Delete", new HashObject(new string[]{"id"}, new object[]{id}), onSuccess, null);			
		}

	}
}
