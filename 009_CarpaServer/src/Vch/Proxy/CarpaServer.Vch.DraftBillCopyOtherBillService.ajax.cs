/*
 * Provides CopyOtherBill, which sends billnumberid, billtype, nbilltype and k, all as strings, to
 * DraftBillCopyOtherBillService. The Int32 result goes only to onSuccess, and nothing is checked
 * or converted before the call.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy {
	public class DraftBillCopyOtherBillServiceProxy : PageServiceProxy {
		public DraftBillCopyOtherBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.DraftBillCopyOtherBillService.ajax") { }

		public void CopyOtherBill(
			string billnumberid
			, string billtype
			, string nbilltype
			, string k
			, WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			this.Invoke<System.Int32>(
				"CopyOtherBill"
				, new HashObject(
					new string[] {"billnumberid", "billtype", "nbilltype", "k"}
					, new object[] {billnumberid, billtype, nbilltype, k})
				, onSuccess
				, null);
		}
	}
}
