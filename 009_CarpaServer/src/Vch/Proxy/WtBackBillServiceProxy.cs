/*
 * Proxy for the WtBackBillService endpoint built on GoodsBillServiceProxy; LoadOldSendBill sends
 * an old bill number id, bill type, ktypeid and ids, and returns an IHashObject through the
 * callback.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Vch.Proxy {
	public class WtBackBillServiceProxy : GoodsBillServiceProxy {
		public WtBackBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.WtBackBillService.ajax") { }
		public void LoadOldSendBill(string oldBillnumberid, int billType, string ktypeid, string ids, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("LoadOldSendBill", new HashObject(new string[] {"oldBillnumberid", "billType", "ktypeid", "ids"}, oldBillnumberid, billType, ktypeid, ids), onSuccess);
		}
	}
}
