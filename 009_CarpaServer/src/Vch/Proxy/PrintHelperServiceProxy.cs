/*
 * Client proxy for the Vch PrintHelperService endpoint, grouping print-count queries, a print
 * password lookup and print-record inserts. Every call comes as a pair of overloads. One overload
 * takes a handler and passes the result to it. The other returns the result directly or, for the
 * inserts, returns nothing. Each overload packs its arguments into a HashObject whose string keys
 * are paired by position with the value array, and passes the remote method name to Invoke.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Vch.Proxy {
	public class PrintHelperServiceProxy : PageServiceProxy {
		public PrintHelperServiceProxy() : base("CarpaServer/CarpaServer.Vch.PrintHelperService.ajax") { }
		/// <summary>
		/// The keys here are "billNumberId" and "BillType" exactly as written. The casing of each
		/// literal, not of the C# parameter, is what the service receives.
		/// </summary>
		public void GetBillPrintCount(string billNumberId, string BillType, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {Invoke<int>("GetBillPrintCount", new Carpa.Collections.HashObject(new string[] { "billNumberId", "BillType" }, new object[] { billNumberId, BillType }), onSuccess);}
		public int GetBillPrintCount(string billNumberId, string BillType) {return Invoke<int>("GetBillPrintCount", new Carpa.Collections.HashObject(new string[] { "billNumberId", "BillType" }, new object[] { billNumberId, BillType }));}
		/// <summary>
		/// GetPrintPassWord takes no arguments and sends an empty HashObject. Its string result is
		/// either handed to onSuccess or returned.
		/// </summary>
		public void GetPrintPassWord(Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {Invoke<string>("GetPrintPassWord", new Carpa.Collections.HashObject(), onSuccess);}
		public string GetPrintPassWord() {return Invoke<string>("GetPrintPassWord", new Carpa.Collections.HashObject());}
		/// <summary>
		/// Unlike GetBillPrintCount, this call sends the all-lowercase keys "billnumberid" and
		/// "billtype", since keys go out exactly as written in the literals.
		/// </summary>
		public void GetAddPrintCount(string billnumberid, string billtype, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {Invoke<int>("GetAddPrintCount", new Carpa.Collections.HashObject(new string[] { "billnumberid", "billtype" }, new object[] { billnumberid, billtype }), onSuccess);}
		public int GetAddPrintCount(string billnumberid, string billtype) {return Invoke<int>("GetAddPrintCount", new Carpa.Collections.HashObject(new string[] { "billnumberid", "billtype" }, new object[] { billnumberid, billtype }));}
		/// <summary>
		/// The Qp variant adds an int billState to the billNumberId and BillType pair and sends it
		/// under the key "billState".
		/// </summary>
		public void GetQpBillPrintCount(string billNumberId, string BillType, int billState, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {Invoke<int>("GetQpBillPrintCount", new Carpa.Collections.HashObject(new string[] { "billNumberId", "BillType", "billState" }, new object[] { billNumberId, BillType, billState }), onSuccess);}
		public int GetQpBillPrintCount(string billNumberId, string BillType, int billState) {return Invoke<int>("GetQpBillPrintCount", new Carpa.Collections.HashObject(new string[] { "billNumberId", "BillType", "billState" }, new object[] { billNumberId, BillType, billState }));}
		/// <summary>
		/// InsertPrintRecord sends five values. The order of the key array must stay aligned with
		/// the order of the value array, or a value would be sent under the wrong name; for
		/// example, swapping "printCount" and "billcode" in only one of the arrays mislabels both.
		/// </summary>
		public void InsertPrintRecord(string billType, string billNumberId, int printCount, string billcode, int billstate, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {Invoke("InsertPrintRecord", new Carpa.Collections.HashObject(new string[] { "billType", "billNumberId", "printCount", "billcode", "billstate" }, new object[] { billType, billNumberId, printCount, billcode, billstate }), onSuccess);}
		public void InsertPrintRecord(string billType, string billNumberId, int printCount, string billcode, int billstate) {Invoke("InsertPrintRecord", new Carpa.Collections.HashObject(new string[] { "billType", "billNumberId", "printCount", "billcode", "billstate" }, new object[] { billType, billNumberId, printCount, billcode, billstate }));}
		/// <summary>
		/// InsertPrintRecords carries all bill ids in one string, billNumberIds, and a single
		/// printCount for the whole call.
		/// </summary>
		public void InsertPrintRecords(string billType, string billNumberIds, int printCount, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {Invoke("InsertPrintRecords", new Carpa.Collections.HashObject(new string[] { "billType", "billNumberIds", "printCount" }, new object[] { billType, billNumberIds, printCount }), onSuccess);}
		public void InsertPrintRecords(string billType, string billNumberIds, int printCount) {Invoke("InsertPrintRecords", new Carpa.Collections.HashObject(new string[] { "billType", "billNumberIds", "printCount" }, new object[] { billType, billNumberIds, printCount }));}
		public void InsertQpBillPrintRecord(string billType, string billNumberId, int printCount, int billState, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {Invoke("InsertQpBillPrintRecord", new Carpa.Collections.HashObject(new string[] { "billType", "billNumberId", "printCount", "billState" }, new object[] { billType, billNumberId, printCount, billState }), onSuccess);}
		public void InsertQpBillPrintRecord(string billType, string billNumberId, int printCount, int billState) {Invoke("InsertQpBillPrintRecord", new Carpa.Collections.HashObject(new string[] { "billType", "billNumberId", "printCount", "billState" }, new object[] { billType, billNumberId, printCount, billState }));}
		/// <summary>
		/// GetUserAllPrintCount takes BillType as an int, while the other count queries take it as
		/// a string, so callers must pass the matching type for each call.
		/// </summary>
		public void GetUserAllPrintCount(string billNumberId, int BillType, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {Invoke<int>("GetUserAllPrintCount", new Carpa.Collections.HashObject(new string[] { "billNumberId", "BillType" }, new object[] { billNumberId, BillType }), onSuccess);}
		public int GetUserAllPrintCount(string billNumberId, int BillType) {return Invoke<int>("GetUserAllPrintCount", new Carpa.Collections.HashObject(new string[] { "billNumberId", "BillType" }, new object[] { billNumberId, BillType }));}
	}
}
