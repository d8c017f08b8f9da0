/*
 * Proxy for V3BrandBTypeCreditService with a single callback-style Save. The data IHashObject is
 * wrapped under the key "data", and the handler is typed for an Int32 result.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class V3BrandBTypeCreditServiceProxy : Carpa.Net.PageServiceProxy
    {
        public V3BrandBTypeCreditServiceProxy() : base("CarpaServer/CarpaServer.Base.V3BrandBTypeCreditService.ajax") { }    

		
		public void Save(IHashObject data, WebServiceSucceedEventHandler<Int32> onSuccess) {
			
			Invoke<Int32>("Save", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);			
		}

	}
}
