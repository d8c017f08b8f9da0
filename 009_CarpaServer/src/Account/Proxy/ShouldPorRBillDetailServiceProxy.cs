/*
 * Calls ShouldPorRBillDetailService through PageServiceProxy and exposes one operation that
 * reports a Decimal balance to its handler.
 */
namespace CarpaServer.Account.Proxy { 
	using global::System;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::Carpa.Collections;
	using global::Carpa.Net;

	public class ShouldPorRBillDetailServiceProxy : PageServiceProxy { 
		public ShouldPorRBillDetailServiceProxy():
				base("CarpaServer/CarpaServer.Account.ShouldPorRBillDetailService.ajax") {
		}

		/// <summary>
		/// lCount and the two include flags are ints boxed into the value array; each key in the
		/// first array pairs with the value at the same position, so both orders must stay aligned.
		/// </summary>
		public void GetBalanceValue(string szBranchid, string szBtypeid, int lCount, string Enddate, int includeYS, int includeYF, WebServiceSucceedEventHandler<Decimal> onSuccess) {
			base.Invoke<Decimal>("GetBalanceValue", new HashObject(new string[] { "szBranchid", "szBtypeid", "lCount", "Enddate", "includeYS", "includeYF" }, new object[] { szBranchid, szBtypeid, lCount, Enddate, includeYS, includeYF }), onSuccess);
		}
	}
}
