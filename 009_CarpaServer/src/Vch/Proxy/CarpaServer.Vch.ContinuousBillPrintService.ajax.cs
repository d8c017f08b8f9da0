/*
 * Calls the remote ContinuousBillPrintService, which supplies data for printing bills. Every
 * remote method appears twice: a void overload that takes a typed WebServiceSucceedEventHandler
 * and passes null as the last Invoke argument, and a blocking overload that returns the result
 * directly. Both overloads of a pair use the same method string and keys, so a change to one must
 * be repeated in the other.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
	public class ContinuousBillPrintServiceProxy : PageServiceProxy
	{
		public ContinuousBillPrintServiceProxy()  : base("CarpaServer/CarpaServer.Vch.ContinuousBillPrintService.ajax")
		{
		}

		/// <summary>
		/// The head control comes back as a single string rather than a structured object.
		/// </summary>
		public void GetBillHeadControl(string billtype, WebServiceSucceedEventHandler<string> onSuccess)
		{
			var method = "GetBillHeadControl";
			base.Invoke<string>(method, new HashObject(new []{"billtype"}, new object[]{billtype}), onSuccess, null);
		}
		public string GetBillHeadControl(string billtype)
		{
			var method = "GetBillHeadControl";
			return base.Invoke<string>(method, new HashObject(new []{"billtype"}, new object[]{billtype}));
		}
		/// <summary>
		/// str_ptypeid is one string; the server returns an IList of columns for it.
		/// </summary>
		public void GetExpandPriceColumn(string str_ptypeid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			var method = "GetExpandPriceColumn";
			base.Invoke<System.Collections.IList>(method, new HashObject(new []{"str_ptypeid"}, new object[]{str_ptypeid}), onSuccess, null);
		}
		public System.Collections.IList GetExpandPriceColumn(string str_ptypeid)
		{
			var method = "GetExpandPriceColumn";
			return base.Invoke<System.Collections.IList>(method, new HashObject(new []{"str_ptypeid"}, new object[]{str_ptypeid}));
		}
		/// <summary>
		/// Sends ktypeid and receives an IHashObject describing that ktype.
		/// </summary>
		public void GetKtypeInfo(string ktypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			var method = "GetKtypeInfo";
			base.Invoke<IHashObject>(method, new HashObject(new []{"ktypeid"}, new object[]{ktypeid}), onSuccess, null);
		}
		public IHashObject GetKtypeInfo(string ktypeid)
		{
			var method = "GetKtypeInfo";
			return base.Invoke<IHashObject>(method, new HashObject(new []{"ktypeid"}, new object[]{ktypeid}));
		}
		/// <summary>
		/// Five values travel in one payload, and cid is an int that is boxed into the object
		/// array. The key and value arrays are paired by position, so reordering one without the
		/// other sends values under the wrong names.
		/// </summary>
		public void GetBtypePrintInfo(string dealbtypeid, string stypeId, int cid, string billnumberid, string btypeId, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			var method = "GetBtypePrintInfo";
			base.Invoke<IHashObject>(method, new HashObject(new []{"dealbtypeid", "stypeId", "cid", "billnumberid", "btypeId"}, new object[]{dealbtypeid, stypeId, cid, billnumberid, btypeId}), onSuccess, null);
		}
		/// <summary>
		/// Blocking form with the same five-key payload; it returns the IHashObject directly.
		/// </summary>
		public IHashObject GetBtypePrintInfo(string dealbtypeid, string stypeId, int cid, string billnumberid, string btypeId)
		{
			var method = "GetBtypePrintInfo";
			return base.Invoke<IHashObject>(method, new HashObject(new []{"dealbtypeid", "stypeId", "cid", "billnumberid", "btypeId"}, new object[]{dealbtypeid, stypeId, cid, billnumberid, btypeId}));
		}
		/// <summary>
		/// Keyed by billtype like GetBillHeadControl, but the result is an IList.
		/// </summary>
		public void GetCostomConfig(string billtype, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			var method = "GetCostomConfig";
			base.Invoke<System.Collections.IList>(method, new HashObject(new []{"billtype"}, new object[]{billtype}), onSuccess, null);
		}
		public System.Collections.IList GetCostomConfig(string billtype)
		{
			var method = "GetCostomConfig";
			return base.Invoke<System.Collections.IList>(method, new HashObject(new []{"billtype"}, new object[]{billtype}));
		}
	}
}
