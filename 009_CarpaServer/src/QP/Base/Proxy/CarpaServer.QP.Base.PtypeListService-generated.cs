/*
 * Client proxy for the QP.Base PtypeList service. Every call packs its arguments into a HashObject
 * and routes it through the inherited Invoke. Delete and GetPath each come in two forms, a
 * callback form returning void and a direct form returning the value of Invoke<T>. Stop, Start and
 * StopBuy are callback-only. Delete, Stop and Start all take the same pair, obj and pagerId, in
 * the same order.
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



namespace CarpaServer.QP.Base.Proxy
{
	public class PtypeListServiceProxy : PageServiceProxy
	{
		public PtypeListServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.PtypeListService.ajax")
		{
		}

		/// <summary>
		/// The callback form receives a bool, and its parameter list must stay identical to the
		/// direct overload below so both send the same hash.
		/// </summary>
		public void Delete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string methodNameOESZGXDPJZ = "Delete";
			string[] parameterNamesOESZGXDPJZ = new string[] { "obj", "pagerId" };
			object[] parameterValuesOESZGXDPJZ = new object[] { obj, pagerId };
			base.Invoke(methodNameOESZGXDPJZ, new HashObject(parameterNamesOESZGXDPJZ, parameterValuesOESZGXDPJZ), onSuccess,null);
		}
		/// <summary>
		/// Returns the bool that Invoke&lt;bool&gt; yields, instead of passing it to a callback.
		/// </summary>
		public bool Delete(IHashObject obj, string pagerId)
		{
			string methodNameGTBVJVYXKO = "Delete";
			string[] parameterNamesGTBVJVYXKO = new string[] { "obj", "pagerId" };
			object[] parameterValuesGTBVJVYXKO = new object[] { obj, pagerId };
			return base.Invoke<bool>(methodNameGTBVJVYXKO, new HashObject(parameterNamesGTBVJVYXKO, parameterValuesGTBVJVYXKO));
		}
		/// <summary>
		/// Same argument shape as Delete; only the method name string selects the operation.
		/// </summary>
		public void Stop(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string methodNameHIVOBSGQQM = "Stop";
			string[] parameterNamesHIVOBSGQQM = new string[] { "obj", "pagerId" };
			object[] parameterValuesHIVOBSGQQM = new object[] { obj, pagerId };
			base.Invoke(methodNameHIVOBSGQQM, new HashObject(parameterNamesHIVOBSGQQM, parameterValuesHIVOBSGQQM), onSuccess,null);
		}
		/// <summary>
		/// Mirrors Stop with a different method name string. Keeping these strings distinct is what
		/// separates the two operations.
		/// </summary>
		public void Start(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string methodNameBKVSRPHAYN = "Start";
			string[] parameterNamesBKVSRPHAYN = new string[] { "obj", "pagerId" };
			object[] parameterValuesBKVSRPHAYN = new object[] { obj, pagerId };
			base.Invoke(methodNameBKVSRPHAYN, new HashObject(parameterNamesBKVSRPHAYN, parameterValuesBKVSRPHAYN), onSuccess,null);
		}
		/// <summary>
		/// The int val is boxed into the values array as-is; for example, StopBuy("P1", 1, cb)
		/// sends the pairs ptypeid=P1 and val=1. The non-generic callback carries no typed result.
		/// </summary>
		public void StopBuy(string ptypeid, int val, WebServiceSucceedEventHandler onSuccess)
		{
			string methodNameSJSUVQZILH = "StopBuy";
			string[] parameterNamesSJSUVQZILH = new string[] { "ptypeid", "val" };
			object[] parameterValuesSJSUVQZILH = new object[] { ptypeid, val };
			base.Invoke(methodNameSJSUVQZILH, new HashObject(parameterNamesSJSUVQZILH, parameterValuesSJSUVQZILH), onSuccess,null);
		}
		/// <summary>
		/// The string result is delivered only through onSuccess.
		/// </summary>
		public void GetPath(string typeId, WebServiceSucceedEventHandler<string> onSuccess)
		{
			string methodNameGPCTEUGBVJ = "GetPath";
			string[] parameterNamesGPCTEUGBVJ = new string[] { "typeId" };
			object[] parameterValuesGPCTEUGBVJ = new object[] { typeId };
			base.Invoke(methodNameGPCTEUGBVJ, new HashObject(parameterNamesGPCTEUGBVJ, parameterValuesGPCTEUGBVJ), onSuccess,null);
		}
		/// <summary>
		/// The direct form returns the string produced by Invoke&lt;string&gt;.
		/// </summary>
		public string GetPath(string typeId)
		{
			string methodNameZKVMRQVSFU = "GetPath";
			string[] parameterNamesZKVMRQVSFU = new string[] { "typeId" };
			object[] parameterValuesZKVMRQVSFU = new object[] { typeId };
			return base.Invoke<string>(methodNameZKVMRQVSFU, new HashObject(parameterNamesZKVMRQVSFU, parameterValuesZKVMRQVSFU));
		}
	}

}
