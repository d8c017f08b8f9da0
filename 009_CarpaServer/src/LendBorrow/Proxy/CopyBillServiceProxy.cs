/*
 * Wraps the CopyBillService endpoint for client code. Each method packs its arguments into a
 * HashObject keyed by parameter name and hands that to the inherited Invoke.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.LendBorrow.Proxy {
	public class CopyBillServiceProxy : PageServiceProxy {

		public CopyBillServiceProxy() : base("CarpaServer/CarpaServer.LendBorrow.CopyBillService.ajax") { }
	
		public void CopyLendBill(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) {
			Invoke<int>("CopyLendBill", new HashObject(new string[] {"data"}, new object[] {data}), onSuccess, null);
		}
		public void CopyOtherBill(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) {
			Invoke<int>("CopyOtherBill", new HashObject(new string[] {"data"}, new object[] {data}), onSuccess, null);
		}

		public System.Collections.IList GetVchtype(Carpa.Collections.IHashObject ht)
		{
			// Unlike the copy methods, this call takes no handler and returns the list from Invoke
			// directly.
			return base.Invoke<System.Collections.IList>("GetVchtype", new Carpa.Collections.HashObject(new string[] { "ht" }, new object[] { ht }));
		}
	}
}
