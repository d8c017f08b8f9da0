/*
 * Client proxy for the Vch PriceRuleBtypeSelectColumn service. It offers one call in two forms, a
 * callback form and a direct form that returns the IHashObject from Invoke<IHashObject>. Both
 * forms build the same single-entry hash keyed paramobj.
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
	public class PriceRuleBtypeSelectColumnServiceProxy : PageServiceProxy
	{
		public PriceRuleBtypeSelectColumnServiceProxy() : base("CarpaServer/CarpaServer.Vch.PriceRuleBtypeSelectColumnService.ajax")
		{
		}

		/// <summary>
		/// The callback form passes the IHashObject result to onSuccess and returns void.
		/// </summary>
		public void GetGridSourceLike(IHashObject paramobj, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			string methodNameETVATDRWJW = "GetGridSourceLike";
			string[] parameterNamesETVATDRWJW = new string[] { "paramobj" };
			object[] parameterValuesETVATDRWJW = new object[] { paramobj };
			base.Invoke(methodNameETVATDRWJW, new HashObject(parameterNamesETVATDRWJW, parameterValuesETVATDRWJW), onSuccess,null);
		}
		/// <summary>
		/// Returns the IHashObject that Invoke&lt;IHashObject&gt; yields, instead of using a
		/// callback.
		/// </summary>
		public IHashObject GetGridSourceLike(IHashObject paramobj)
		{
			string methodNameYMXMSMVIPLH = "GetGridSourceLike";
			string[] parameterNamesYMXMSMVIPLH = new string[] { "paramobj" };
			object[] parameterValuesYMXMSMVIPLH = new object[] { paramobj };
			return base.Invoke<IHashObject>(methodNameYMXMSMVIPLH, new HashObject(parameterNamesYMXMSMVIPLH, parameterValuesYMXMSMVIPLH));
		}
	}

}
