/*
 * Client proxy for the BrandAnalyseBillConfigService endpoint; saveConfig sends the bill types as
 * one string through the untyped Invoke and callback overloads.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Account.Proxy {
	public class BrandAnalyseBillConfigServiceProxy : PageServiceProxy {
		public BrandAnalyseBillConfigServiceProxy() : base("CarpaServer/CarpaServer.Account.BrandAnalyseBillConfigService.ajax") { }
		public void saveConfig(string billtypes, WebServiceSucceedEventHandler onSuccess) {
			this.Invoke("saveConfig", new HashObject(new string[] {"billtypes"}, billtypes), onSuccess);
		}
	}
}
