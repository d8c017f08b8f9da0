/*
 * Client proxy for the Vch PriceBillQuery service. Each call wraps its arguments in a HashObject
 * and passes it to the inherited Invoke. DeletePrintrecord has two forms: one with a callback, and
 * one that calls Invoke with only the name and hash, with neither a callback nor a return value.
 * The other two calls take callbacks that carry no typed result.
 */
using System.ServiceModel;
using Carpa.Data;
using Carpa.Data.Linq;
using Carpa.Data.Acl;
using Carpa.Data.DbProvider;
using Carpa.Soa.Client;
using Galbenia.Web;
using Galbenia.Web.Mvc;
using Carpa.Utility;
using Carpa.Utility.Excel;
using Carpa.IO;
using Carpa.Mail;
using Galbenia.Web.Acl;
using Carpa.Context;
using Carpa.Collections;
using Carpa.Net;
using Carpa.Logging;
using Carpa.Json;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Web.UI;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Linq.Expressions;



namespace CarpaServer.Vch.Proxy
{
	public class PriceBillQueryServiceProxy : PageServiceProxy
	{
		public PriceBillQueryServiceProxy() : base("CarpaServer/CarpaServer.Vch.PriceBillQueryService.ajax")
		{
		}

		/// <summary>
		/// Sends hash first and then the int ifBargainOn. The int is boxed into the values array,
		/// so UpdateState(h, 1, cb) sends the pairs hash=h and ifBargainOn=1.
		/// </summary>
		public void UpdateState(IHashObject hash, int ifBargainOn, WebServiceSucceedEventHandler onSuccess)
		{
			string methodNameIZPVTWJFVG = "UpdateState";
			string[] parameterNamesIZPVTWJFVG = new string[] { "hash", "ifBargainOn" };
			object[] parameterValuesIZPVTWJFVG = new object[] { hash, ifBargainOn };
			base.Invoke(methodNameIZPVTWJFVG, new HashObject(parameterNamesIZPVTWJFVG, parameterValuesIZPVTWJFVG), onSuccess,null);
		}
		/// <summary>
		/// Takes billnumberid as an int here, while the other proxies pass billnumberid as a
		/// string.
		/// </summary>
		public void DeleteOrderBill(int billnumberid, WebServiceSucceedEventHandler onSuccess)
		{
			string methodNameWVANFAJQLY = "DeleteOrderBill";
			string[] parameterNamesWVANFAJQLY = new string[] { "billnumberid" };
			object[] parameterValuesWVANFAJQLY = new object[] { billnumberid };
			base.Invoke(methodNameWVANFAJQLY, new HashObject(parameterNamesWVANFAJQLY, parameterValuesWVANFAJQLY), onSuccess,null);
		}
		/// <summary>
		/// Sends billnumberid and billtype as ints in that order, then hands the non-generic
		/// callback to Invoke.
		/// </summary>
		public void DeletePrintrecord(int billnumberid, int billtype, WebServiceSucceedEventHandler onSuccess)
		{
			string methodNameXKVACGWVLU = "DeletePrintrecord";
			string[] parameterNamesXKVACGWVLU = new string[] { "billnumberid", "billtype" };
			object[] parameterValuesXKVACGWVLU = new object[] { billnumberid, billtype };
			base.Invoke(methodNameXKVACGWVLU, new HashObject(parameterNamesXKVACGWVLU, parameterValuesXKVACGWVLU), onSuccess,null);
		}
		/// <summary>
		/// Calls the two-argument Invoke with no callback, so the caller gets nothing back from
		/// this method; it returns void.
		/// </summary>
		public void DeletePrintrecord(int billnumberid, int billtype)
		{
			string methodNameHAMREQTTUD = "DeletePrintrecord";
			string[] parameterNamesHAMREQTTUD = new string[] { "billnumberid", "billtype" };
			object[] parameterValuesHAMREQTTUD = new object[] { billnumberid, billtype };
			base.Invoke(methodNameHAMREQTTUD, new HashObject(parameterNamesHAMREQTTUD, parameterValuesHAMREQTTUD));
		}
	}

}
