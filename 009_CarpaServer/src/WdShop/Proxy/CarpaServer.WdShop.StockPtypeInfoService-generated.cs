/*
 * Client proxy for the WdShop StockPtypeInfo service with one asynchronous call that sends a whole
 * list. The list goes as a single value inside a name/value HashObject passed to the inherited
 * Invoke.
 */
using System.Collections.Generic;
using System.Collections;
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



namespace CarpaServer.WdShop.Proxy
{
	public class StockPtypeInfoServiceProxy : PageServiceProxy
	{
		public StockPtypeInfoServiceProxy() : base("CarpaServer/CarpaServer.WdShop.StockPtypeInfoService.ajax")
		{
		}

		/// <summary>
		/// The non-generic IList is placed as one element of the values array under the name
		/// dataList. The bool result is delivered to onSuccess.
		/// </summary>
		public void DoSyncService(IList dataList, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string methodNameTELNSGRZDG = "DoSyncService";
			string[] parameterNamesTELNSGRZDG = new string[] { "dataList" };
			object[] parameterValuesTELNSGRZDG = new object[] { dataList };
			base.Invoke(methodNameTELNSGRZDG, new HashObject(parameterNamesTELNSGRZDG, parameterValuesTELNSGRZDG), onSuccess,null);
		}
	}

}
