/*
 * Provides one Save call that forwards an IHashObject under "data" and reports back to a callback
 * that gets no result.
 */
namespace CarpaServer.Service.Proxy {
	using Carpa.Collections;
	using Carpa.Net;
	
	public class CodeConfigServiceProxy : Carpa.Net.PageServiceProxy {
		
		public CodeConfigServiceProxy() : 
				base("CarpaServer/CarpaServer.Service.CodeConfigService.ajax") {
		}
		
		public void Save(IHashObject data, WebServiceSucceedEventHandler onSuccess) {
			this.Invoke("Save", new HashObject(new string[] {
							"data"}, 
					new object[] {
							data}), onSuccess, null);
		}
	}
}
