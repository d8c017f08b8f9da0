/*
 * Offers one Del call that forwards a whole IHashObject under the key "data" and passes the bool
 * result to the callback.
 */
namespace CarpaServer.NewOA.Proxy {
	using Carpa.Collections;
	using Carpa.Net;
	
	public class BBS_PersonalOutboxServiceProxy : Carpa.Net.PageServiceProxy {
		
		public BBS_PersonalOutboxServiceProxy() : 
				base("CarpaServer/CarpaServer.NewOA.BBS_PersonalOutboxService.ajax") {
		}
		
		public void Del(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("Del", new HashObject(new string[] {
							"data"}, 
					new object[] {
							data}), onSuccess, null);
		}
	}
}
