/*
 * Client proxy for the QP.Stat StockPtypeAnsi service with one asynchronous call. That call wraps
 * its argument in a name/value HashObject and passes it to the inherited Invoke together with the
 * method name string.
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



namespace CarpaServer.QP.Stat.Proxy
{
	public class StockPtypeAnsiServiceProxy : PageServiceProxy
	{
		public StockPtypeAnsiServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.StockPtypeAnsiService.ajax")
		{
		}

		/// <summary>
		/// Sends the data hash under the name data, and the int result reaches the caller only
		/// through onSuccess.
		/// </summary>
		public void GenData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			string methodNameGFYRCGTRFO = "GenData";
			string[] parameterNamesGFYRCGTRFO = new string[] { "data" };
			object[] parameterValuesGFYRCGTRFO = new object[] { data };
			base.Invoke(methodNameGFYRCGTRFO, new HashObject(parameterNamesGFYRCGTRFO, parameterValuesGFYRCGTRFO), onSuccess,null);
		}
	}

}
