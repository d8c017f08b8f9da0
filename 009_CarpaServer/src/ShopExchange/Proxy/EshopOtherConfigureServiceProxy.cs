/*
 * Calls the online-store configuration service. SaveItem sends the whole configuration object
 * under the key "data" and returns the server's int answer through the callback; there is no
 * blocking form.
 */
namespace CarpaServer.ShopExchange.Proxy {
	using System.Data.Common;
	using System.Web;

	using Carpa.Collections;
	using Carpa.Net;

	public class EshopOtherConfigureServiceProxy : PageServiceProxy {
		public EshopOtherConfigureServiceProxy() : base("CarpaServer/CarpaServer.ShopExchange.EshopOtherConfigureService.ajax") {
		}
		
		/*保存线上其他配置*/
		public void SaveItem(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) {
			this.Invoke<int>("SaveItem", new HashObject(new string[] {"data"}, data), onSuccess, null);
		}
	}
}
