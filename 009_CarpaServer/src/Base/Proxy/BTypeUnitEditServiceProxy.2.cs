/*
 * Wraps the BTypeUnitEditService endpoint with a doSave call that sends a hash object under "data"
 * and uses a result-less callback.
 */
namespace CarpaServer.Base.Proxy
{
	public class BTypeUnitEditServiceProxy : Carpa.Net.PageServiceProxy
	{
		public BTypeUnitEditServiceProxy() : base("CarpaServer/CarpaServer.Base.BTypeUnitEditService.ajax") {}

		public void doSave(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			base.Invoke("doSave",new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data}), onSuccess);
		}

	}
} 
