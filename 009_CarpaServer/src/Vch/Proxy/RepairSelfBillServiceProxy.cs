/*
 * Proxy for the RepairSelfBillService endpoint built on GoodsBillServiceProxy;
 * LoadReceiveReGetBillCode sends a bill object under the key bill and returns an IHashObject,
 * either through the callback or directly.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Vch.Proxy {
	public class RepairSelfBillServiceProxy : GoodsBillServiceProxy {
		public RepairSelfBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.RepairSelfBillService.ajax") { }
		public void LoadReceiveReGetBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("LoadReceiveReGetBillCode", new HashObject(new string[] {"bill"}, bill), onSuccess);
		}
		public IHashObject LoadReceiveReGetBillCode(IHashObject bill) {
			return this.Invoke<IHashObject>("LoadReceiveReGetBillCode", new HashObject(new string[] {"bill"}, bill));
		}
	}
}
