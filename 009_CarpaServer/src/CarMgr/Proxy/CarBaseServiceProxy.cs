/*
 * Exposes one call, Delete, which sends the caller's object under the key "obj" and hands the bool
 * reply to onSuccess.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.CarMgr.Proxy
{
    public class CarBaseServiceProxy:PageServiceProxy
    {
    	public CarBaseServiceProxy() : base("CarpaServer/CarpaServer.CarMgr.CarBaseService.ajax") {}
        
        
        
        
		public void Delete(Carpa.Collections.IHashObject obj,
			Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
			Invoke<bool>("Delete",
				new Carpa.Collections.HashObject(new string[]{"obj"},new object[]{obj}),
				onSuccess,
				null);
		}
    }
}
