/*
 * Client proxy for the OrderBillPrint service, which exposes each call twice. The callback form
 * returns at once, and the direct-return form is built from the same key array and values. The
 * bill head control reply is read as a string, and the ktype and print info replies are read as
 * hashes.
 */
using System;
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy {
	public class OrderBillPrintServiceProxy : PageServiceProxy {

		public OrderBillPrintServiceProxy() : base("CarpaServer/CarpaServer.Vch.OrderBillPrintService.ajax") {
		}

		public void GetBillHeadControl(String billtype, WebServiceSucceedEventHandler<String> onSuccess) {
			this.Invoke<String>("GetBillHeadControl", new HashObject(new string[] { "billtype" }, billtype), onSuccess, null);
		}

		public String GetBillHeadControl(String billtype) {
			return this.Invoke<String>("GetBillHeadControl", new HashObject(new string[] { "billtype" }, billtype));
		}

		public void GetKtypeInfo(String ktypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("GetKtypeInfo", new HashObject(new string[] { "ktypeid" }, ktypeid), onSuccess, null);
		}

		public IHashObject GetKtypeInfo(String ktypeid) {
			return this.Invoke<IHashObject>("GetKtypeInfo", new HashObject(new string[] { "ktypeid" }, ktypeid));
		}

		/// <summary>
		/// Five keys pair by position with five values. The mixed casing of stypeId and btypeId
		/// next to dealbtypeid and billnumberid is sent exactly as written, and cid goes as an int.
		/// </summary>
		public void GetBtypePrintInfo(String dealbtypeid, String stypeId, int cid, String billnumberid, String btypeId, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("GetBtypePrintInfo", new HashObject(new string[] { "dealbtypeid", "stypeId", "cid", "billnumberid", "btypeId" }, dealbtypeid, stypeId, cid, billnumberid, btypeId), onSuccess, null);
		}

		public IHashObject GetBtypePrintInfo(String dealbtypeid, String stypeId, int cid, String billnumberid, String btypeId) {
			return this.Invoke<IHashObject>("GetBtypePrintInfo", new HashObject(new string[] { "dealbtypeid", "stypeId", "cid", "billnumberid", "btypeId" }, dealbtypeid, stypeId, cid, billnumberid, btypeId));
		}

	}

}
