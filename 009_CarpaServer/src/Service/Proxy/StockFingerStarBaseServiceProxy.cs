/*
 * Client proxy for the StockFingerStarBaseService endpoint; Del sends a parameter object under the
 * key obj and hands an IHashObject result to the callback.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Service.Proxy {
	public class StockFingerStarBaseServiceProxy : PageServiceProxy {
		public StockFingerStarBaseServiceProxy() : base("CarpaServer/CarpaServer.Service.StockFingerStarBaseService.ajax") { }
		public void Del(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("Del", new HashObject(new string[] {"obj"}, obj), onSuccess);
		}
	}
}
