/*
 * Sends stock alert settings to StockAlertSetDgService. DealAlerm and DealAlertPlSet report only
 * through a callback. getKTypeIdList has both a callback form and a form that returns Invoke's
 * String. In every method the name array and the value array list the arguments in the same order,
 * so a new argument must go at the same position in both.
 */
using System;
using System.Collections.Generic;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy {
	public class StockAlertSetDgServiceProxy : PageServiceProxy {
		public StockAlertSetDgServiceProxy() : base("CarpaServer/CarpaServer.Stock.StockAlertSetDgService.ajax") { }

		public void DealAlerm(
			string ptypeid
			, System.Decimal sx
			, System.Decimal xx
			, System.Decimal kc
			, string ktypeid
			, WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			this.Invoke<System.Int32>(
				"DealAlerm"
				, new HashObject(
					new string[] {"ptypeid", "sx", "xx", "kc", "ktypeid"}
					, new object[] {ptypeid, sx, xx, kc, ktypeid})
				, onSuccess
				, null);
		}
		
		public void DealAlertPlSet(
			string usercode
			, string fullname
			, string ptypeids
			, string querytype
			, string ktypeid
			, string d11
			, string d12
			, System.Decimal d13
			, string d21
			, string d22
			, System.Decimal d23
			, string d31
			, string d32
			, System.Decimal d33
			, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			// The fourteen keys are written in the same order as the fourteen values. Each d-group
			// carries two strings followed by a Decimal, so reordering one array without the other
			// pairs a key with the wrong value.
			this.Invoke<System.Collections.IList>(
				"DealAlertPlSet"
				, new HashObject(
					new string[] {"usercode", "fullname", "ptypeids", "querytype", "ktypeid", "d11", "d12", "d13", "d21", "d22", "d23", "d31", "d32", "d33"}
					, new object[] {usercode, fullname, ptypeids, querytype, ktypeid, d11, d12, d13, d21, d22, d23, d31, d32, d33})
				, onSuccess
				, null);
		}
		
		public void getKTypeIdList(
			string ktypeid
			, WebServiceSucceedEventHandler<System.String> onSuccess) {
			this.Invoke<System.String>(
				"getKTypeIdList"
				, new HashObject(
					new string[] {"ktypeid"}
					, new object[] {ktypeid})
				, onSuccess
				, null);
		}
		
		/// <summary>
		/// This form sends the same key as the callback form above, but it returns the String from
		/// Invoke to the caller instead of passing it to a handler.
		/// </summary>
		public System.String getKTypeIdList(
			string ktypeid) {
			return this.Invoke<System.String>(
				"getKTypeIdList"
				, new HashObject(
					new string[] {"ktypeid"}
					, new object[] {ktypeid}));
		}
	}
}
