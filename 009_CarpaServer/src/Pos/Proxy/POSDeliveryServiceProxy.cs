/*
 * Client proxy for the POS delivery service. Every call names the target database and eid first
 * and passes its other data as strings that the caller builds, such as paramjson. Each call takes
 * a callback and returns at once, so results reach the caller only through onSuccess. Three read
 * calls fetch index info, bill lists and bill details. The three DoPosSave calls send a paramjson
 * string and receive a hash.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Pos.Proxy {
	public class POSDeliveryServiceProxy : PageServiceProxy {

		public POSDeliveryServiceProxy() : base("CarpaServer/CarpaServer.Pos.POSDeliveryService.ajax") {
		}

		public void GetIndexInfo(string database, string eid, string billindexparamjson, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("GetIndexInfo", new HashObject(new string[] { "database", "eid", "billindexparamjson" }, database, eid, billindexparamjson), onSuccess, null);
		}

		/// <summary>
		/// Query filters travel as a single string under "queryparamjson", and the reply is read as
		/// an IList.
		/// </summary>
		public void GetBillList(string database, string eid, string queryparamjson, WebServiceSucceedEventHandler<IList> onSuccess) {
			this.Invoke<IList>("GetBillList", new HashObject(new string[] { "database", "eid", "queryparamjson" }, database, eid, queryparamjson), onSuccess, null);
		}

		/// <summary>
		/// A bill is picked out by billnumberid together with billtype, and both are sent as
		/// strings after database and eid.
		/// </summary>
		public void GetBillDetailList(string database, string eid, string billnumberid, string billtype, WebServiceSucceedEventHandler<IList> onSuccess) {
			this.Invoke<IList>("GetBillDetailList", new HashObject(new string[] { "database", "eid", "billnumberid", "billtype" }, database, eid, billnumberid, billtype), onSuccess, null);
		}

		/// <summary>
		/// The three save calls share the same argument shape and differ only in the server method
		/// name. A new variant therefore needs only a new name with the same key array.
		/// </summary>
		public void DoPosSaveDeliveryBill(string database, string eid, string paramjson, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("DoPosSaveDeliveryBill", new HashObject(new string[] { "database", "eid", "paramjson" }, database, eid, paramjson), onSuccess, null);
		}

		public void DoPosSaveDeliveryCheckBill(string database, string eid, string paramjson, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("DoPosSaveDeliveryCheckBill", new HashObject(new string[] { "database", "eid", "paramjson" }, database, eid, paramjson), onSuccess, null);
		}

		public void DoPosSaveDeliveryBackBill(string database, string eid, string paramjson, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("DoPosSaveDeliveryBackBill", new HashObject(new string[] { "database", "eid", "paramjson" }, database, eid, paramjson), onSuccess, null);
		}

	}

}
