/*
 * Proxy for two service calls. Search comes in a callback form and in a form that returns the
 * IHashObject directly. SaveCzData has only the callback form and yields an int.
 */
namespace CarpaServer.Nvip.Proxy {
	using Carpa.Collections;
	using Carpa.Net;
	
	public class VipCardSignCzServiceProxy : Carpa.Net.PageServiceProxy {
		
		public VipCardSignCzServiceProxy() : 
				base("CarpaServer/CarpaServer.Nvip.VipCardSignCzService.ajax") {
		}
		
		public void Search(string usercodeOrfullname, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("Search", new HashObject(new string[] {
							"usercodeOrfullname"}, 
					new object[] {
							usercodeOrfullname}), onSuccess, null);
		}
		
		/// <summary>
		/// Sends the same request as the callback overload above, but the result is the return
		/// value instead of going to onSuccess.
		/// </summary>
		public IHashObject Search(string usercodeOrfullname) {
			return this.Invoke<IHashObject>("Search", new HashObject(new string[] {
							"usercodeOrfullname"}, 
					new object[] {
							usercodeOrfullname}));
		}
		
		public void SaveCzData(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess) {
			this.Invoke<int>("SaveCzData", new HashObject(new string[] {
							"obj"}, 
					new object[] {
							obj}), onSuccess, null);
		}
	}
}
