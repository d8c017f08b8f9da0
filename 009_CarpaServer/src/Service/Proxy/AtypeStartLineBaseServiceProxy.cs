/*
 * Exposes IsNotSon in two forms: one passes the bool result to a callback, and the other returns
 * it.
 */
namespace CarpaServer.Service.Proxy {
	using Carpa.Collections;
	using Carpa.Net;
	
	public class AtypeStartLineBaseServiceProxy : Carpa.Net.PageServiceProxy {
		
		public AtypeStartLineBaseServiceProxy() : 
				base("CarpaServer/CarpaServer.Service.AtypeStartLineBaseService.ajax") {
		}
		
		public void IsNotSon(string stypeid, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("IsNotSon", new HashObject(new string[] {
							"stypeid"}, 
					new object[] {
							stypeid}), onSuccess, null);
		}
		
		/// <summary>
		/// Both overloads send the same one-key HashObject, so they differ only in how the result
		/// arrives.
		/// </summary>
		public bool IsNotSon(string stypeid) {
			return this.Invoke<bool>("IsNotSon", new HashObject(new string[] {
							"stypeid"}, 
					new object[] {
							stypeid}));
		}
	}
}
