/*
 * Wraps the editUnit server call: the caller's data object goes out under the single key "data",
 * and the int reply reaches onSuccess. No overload returns the value directly.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
    public class UnitEditServiceProxy:PageServiceProxy
    {
    	public UnitEditServiceProxy() : base("CarpaServer/CarpaServer.Base.UnitEditService.ajax") {}
        
        
        
        
        
		public void editUnit(Carpa.Collections.IHashObject data,
			Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
			Invoke<int>("editUnit",
				new Carpa.Collections.HashObject(new string[]{"data"},new object[]{data}),
				onSuccess,
				null);
		}
    }
}
