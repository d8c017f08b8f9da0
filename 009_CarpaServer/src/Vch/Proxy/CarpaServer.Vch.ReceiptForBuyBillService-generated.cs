/*
 * Client proxy for the Vch ReceiptForBuyBill service. It derives from GoodsBillServiceProxy, so
 * its constructor and Invoke come from that class. It exposes one call in a callback form and in a
 * direct form returning an IHashObject.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Linq.Expressions;



namespace CarpaServer.Vch.Proxy
{
	public class ReceiptForBuyBillServiceProxy : GoodsBillServiceProxy
	{
		public ReceiptForBuyBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.ReceiptForBuyBillService.ajax")
		{
		}

		/// <summary>
		/// Sends indexTable then billnumberid, both as strings, and hands the IHashObject result to
		/// onSuccess.
		/// </summary>
		public void getIndexBillComAndExp(string indexTable, string billnumberid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			string methodNameZSBGVHAEGY = "getIndexBillComAndExp";
			string[] parameterNamesZSBGVHAEGY = new string[] { "indexTable", "billnumberid" };
			object[] parameterValuesZSBGVHAEGY = new object[] { indexTable, billnumberid };
			base.Invoke(methodNameZSBGVHAEGY, new HashObject(parameterNamesZSBGVHAEGY, parameterValuesZSBGVHAEGY), onSuccess,null);
		}
		/// <summary>
		/// Builds the same two-entry hash but returns the value of Invoke&lt;IHashObject&gt;
		/// directly.
		/// </summary>
		public IHashObject getIndexBillComAndExp(string indexTable, string billnumberid)
		{
			string methodNamePQJIHGJIHEC = "getIndexBillComAndExp";
			string[] parameterNamesPQJIHGJIHEC = new string[] { "indexTable", "billnumberid" };
			object[] parameterValuesPQJIHGJIHEC = new object[] { indexTable, billnumberid };
			return base.Invoke<IHashObject>(methodNamePQJIHGJIHEC, new HashObject(parameterNamesPQJIHGJIHEC, parameterValuesPQJIHGJIHEC));
		}
	}

}
