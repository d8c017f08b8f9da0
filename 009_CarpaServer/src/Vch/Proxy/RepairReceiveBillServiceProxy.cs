/*
 * Adds GetErrDes and GetEtype to the calls inherited from GoodsBillServiceProxy. Both send an
 * IHashObject under the key "filterStr". GetErrDes yields an IList and GetEtype an IHashObject,
 * and each comes in a callback form and a returning form.
 */
namespace CarpaServer.Vch.Proxy {
	using Carpa.Collections;
	using Carpa.Net;
	using System.Collections;
	
	public class RepairReceiveBillServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy {
		
		public RepairReceiveBillServiceProxy() : 
				base("CarpaServer/CarpaServer.Vch.RepairReceiveBillService.ajax") {
		}
		
		public void GetErrDes(IHashObject filterStr, WebServiceSucceedEventHandler<IList> onSuccess) {
			this.Invoke<IList>("GetErrDes", new HashObject(new string[] {
							"filterStr"}, 
					new object[] {
							filterStr}), onSuccess, null);
		}
		
		/// <summary>
		/// Returning form of GetErrDes; the list comes back directly instead of going to onSuccess.
		/// </summary>
		public IList GetErrDes(IHashObject filterStr) {
			return this.Invoke<IList>("GetErrDes", new HashObject(new string[] {
							"filterStr"}, 
					new object[] {
							filterStr}));
		}
		
		public void GetEtype(IHashObject filterStr, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("GetEtype", new HashObject(new string[] {
							"filterStr"}, 
					new object[] {
							filterStr}), onSuccess, null);
		}
		
		/// <summary>
		/// Returning form of GetEtype, built from the same one-key HashObject as its callback
		/// overload.
		/// </summary>
		public IHashObject GetEtype(IHashObject filterStr) {
			return this.Invoke<IHashObject>("GetEtype", new HashObject(new string[] {
							"filterStr"}, 
					new object[] {
							filterStr}));
		}
	}
}
