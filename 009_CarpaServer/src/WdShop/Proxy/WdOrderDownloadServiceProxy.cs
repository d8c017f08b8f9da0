/*
 * Client proxy for the WdOrderDownloadService endpoint with one callback-only Download call. It
 * sends queryParams under the same key and hands the IHashObject result to onSuccess.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.WdShop.Proxy {
	public class WdOrderDownloadServiceProxy : PageServiceProxy {
		public WdOrderDownloadServiceProxy() : base("CarpaServer/CarpaServer.WdShop.WdOrderDownloadService.ajax") { }
		public void Download(Carpa.Collections.IHashObject queryParams, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {Invoke<Carpa.Collections.IHashObject>("Download", new Carpa.Collections.HashObject(new string[] { "queryParams" }, new object[] { queryParams }), onSuccess);}
	}
}
