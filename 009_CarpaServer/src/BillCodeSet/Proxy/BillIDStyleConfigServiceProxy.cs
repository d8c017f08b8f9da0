/*
 * Proxy for BillIDStyleConfigService: SaveData sends a numbering configuration for a VchType, and
 * GetSNFormat reads back a string for a VchType.
 */
namespace CarpaServer.BillCodeSet.Proxy { 
	using global::System;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::Carpa.Collections;
	using global::Carpa.Net;

	public class BillIDStyleConfigServiceProxy : PageServiceProxy { 
		public BillIDStyleConfigServiceProxy():
				base("CarpaServer/CarpaServer.BillCodeSet.BillIDStyleConfigService.ajax") {
		}

		/// <summary>
		/// AllBill is boxed as a bool and the three rule values go as strings; all six keys pair by
		/// position with the value array.
		/// </summary>
		public void SaveData(string VchType, bool AllBill, string szSN, string Rule1Value, string Rule2Value, string Rule3Value, WebServiceSucceedEventHandler<int> onSuccess) {
			base.Invoke<int>("SaveData", new HashObject(new string[] { "VchType", "AllBill", "szSN", "Rule1Value", "Rule2Value", "Rule3Value" }, new object[] { VchType, AllBill, szSN, Rule1Value, Rule2Value, Rule3Value }), onSuccess);
		}

		public void GetSNFormat(string VchType, WebServiceSucceedEventHandler<string> onSuccess) {
			base.Invoke<string>("GetSNFormat", new HashObject(new string[] { "VchType" }, new object[] { VchType }), onSuccess);
		}
	}
}
