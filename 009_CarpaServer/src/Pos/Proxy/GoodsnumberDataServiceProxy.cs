/*
 * Looks up goods numbers, batch numbers and serial details. Each method forwards its arguments
 * unchanged as named values in a HashObject. No method here has a returning overload, so results
 * reach the caller only through onSuccess.
 */
namespace CarpaServer.Pos.Proxy {

	public class GoodsnumberDataServiceProxy : Carpa.Net.PageServiceProxy {

		public GoodsnumberDataServiceProxy() : base("CarpaServer/CarpaServer.Pos.GoodsnumberDataService.ajax") {}

		/// <summary>
		/// All seven values are strings, including the id-like ones, and go out in this key order.
		/// filterStr is passed as given, so any filter syntax is up to the caller.
		/// </summary>
		public void GetGoodsNumber(string database, string eid, string kid, string pid, string cargoid, string itemid, string filterStr, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			this.Invoke<System.Collections.IList>("GetGoodsNumber", new Carpa.Collections.HashObject(new string[] { "database", "eid", "kid", "pid", "cargoid", "itemid", "filterStr" }, new object[] { database, eid, kid, pid, cargoid, itemid, filterStr }), onSuccess);
		}

		/// <summary>
		/// Takes the same arguments as GetGoodsNumber and differs only in the operation name sent.
		/// </summary>
		public void GetBatchNumber(string database, string eid, string kid, string pid, string cargoid, string itemid, string filterStr, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			this.Invoke<System.Collections.IList>("GetBatchNumber", new Carpa.Collections.HashObject(new string[] { "database", "eid", "kid", "pid", "cargoid", "itemid", "filterStr" }, new object[] { database, eid, kid, pid, cargoid, itemid, filterStr }), onSuccess);
		}

		/// <summary>
		/// Unlike the two list lookups, isbackbill and posid are sent as ints and the result is a
		/// single IHashObject rather than a list.
		/// </summary>
		public void GetSerialPtypeInfo(string database, string serial, string kid, int isbackbill, int posid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			this.Invoke<Carpa.Collections.IHashObject>("GetSerialPtypeInfo", new Carpa.Collections.HashObject(new string[] { "database", "serial", "kid", "isbackbill", "posid" }, new object[] { database, serial, kid, isbackbill, posid }), onSuccess);
		}
	}
}
