/*
 * Client proxy for the ReceiptForSaleBillService endpoint. It is built on GoodsBillServiceProxy
 * and adds JudgeCredit and getIndexBillComAndExp, each in a callback form and a returning form.
 * Each form passes its arguments in a HashObject keyed by the literal parameter names.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Vch.Proxy {
	public class ReceiptForSaleBillServiceProxy : GoodsBillServiceProxy {
		public ReceiptForSaleBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.ReceiptForSaleBillService.ajax") { }
		/// <summary>
		/// JudgeCredit sends the btypeid and stypeid strings and yields an int.
		/// </summary>
		public void JudgeCredit(string btypeid, string stypeid, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {Invoke<int>("JudgeCredit", new Carpa.Collections.HashObject(new string[] { "btypeid", "stypeid" }, new object[] { btypeid, stypeid }), onSuccess);}
		public int JudgeCredit(string btypeid, string stypeid) {return Invoke<int>("JudgeCredit", new Carpa.Collections.HashObject(new string[] { "btypeid", "stypeid" }, new object[] { btypeid, stypeid }));}
		/// <summary>
		/// getIndexBillComAndExp sends an indexTable name together with a billnumberid and yields
		/// an IHashObject. Its lower-case name is also the literal method name passed to Invoke.
		/// </summary>
		public void getIndexBillComAndExp(string indexTable, string billnumberid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {Invoke<Carpa.Collections.IHashObject>("getIndexBillComAndExp", new Carpa.Collections.HashObject(new string[] { "indexTable", "billnumberid" }, new object[] { indexTable, billnumberid }), onSuccess);}
		public Carpa.Collections.IHashObject getIndexBillComAndExp(string indexTable, string billnumberid) {return Invoke<Carpa.Collections.IHashObject>("getIndexBillComAndExp", new Carpa.Collections.HashObject(new string[] { "indexTable", "billnumberid" }, new object[] { indexTable, billnumberid }));}
	}
}
