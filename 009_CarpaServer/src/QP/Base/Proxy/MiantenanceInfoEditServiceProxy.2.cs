/*
 * Client calls for a maintenance-info edit page. getBase fetches a hash object from a pdata
 * argument and comes in callback and returning forms. SaveData sends a data object through the
 * non-generic Invoke, so no typed result reaches its callback.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Base.Proxy
{
    public class MiantenanceInfoEditServiceProxy:PageServiceProxy
    {
    	public MiantenanceInfoEditServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.MiantenanceInfoEditService.ajax") {}
        
        
        
        
        
        
		public void getBase(Carpa.Collections.IHashObject pdata,
			Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			Invoke<Carpa.Collections.IHashObject>("getBase",
				new Carpa.Collections.HashObject(new string[]{"pdata"},new object[]{pdata}),
				onSuccess,
				null);
		}
		/// <summary>
		/// Same name and "pdata" key as the callback overload, but the hash object is returned
		/// directly.
		/// </summary>
		public Carpa.Collections.IHashObject getBase(Carpa.Collections.IHashObject pdata) {
			return Invoke<Carpa.Collections.IHashObject>("getBase",
				new Carpa.Collections.HashObject(new string[]{"pdata"},new object[]{pdata}));
		}
        
        
        
        
        
		/// <summary>
		/// SaveData has only a callback form, and its handler is non-generic.
		/// </summary>
		public void SaveData(Carpa.Collections.IHashObject data,
			Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
			Invoke("SaveData",
				new Carpa.Collections.HashObject(new string[]{"data"},new object[]{data}),
				onSuccess,
				null);
		}
    }
}
