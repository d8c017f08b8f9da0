/*
 * Client proxy for the Repair WxErrorService endpoint; Del sends a data object under the key data
 * and reports a bool.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Repair.Proxy {
	public class WxErrorServiceProxy : PageServiceProxy {
		public WxErrorServiceProxy() : base("CarpaServer/CarpaServer.Repair.WxErrorService.ajax") { }
		public void Del(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("Del", new HashObject(new string[] {"data"}, data), onSuccess);
		}
	}
}
