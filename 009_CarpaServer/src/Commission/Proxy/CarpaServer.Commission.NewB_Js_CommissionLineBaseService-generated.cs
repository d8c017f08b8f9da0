/*
 * Client proxy for the NewB_Js_CommissionLineBase service with one asynchronous call. The call
 * packs its argument into a name/value HashObject and passes it, with its method name string and
 * callback, to the inherited Invoke.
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



namespace CarpaServer.Commission.Proxy
{
	public class NewB_Js_CommissionLineBaseServiceProxy : PageServiceProxy
	{
		public NewB_Js_CommissionLineBaseServiceProxy() : base("CarpaServer/CarpaServer.Commission.NewB_Js_CommissionLineBaseService.ajax")
		{
		}

		/// <summary>
		/// The whole queryParams hash goes as one argument under the name queryParams, and the
		/// result comes back only through onSuccess, typed as bool.
		/// </summary>
		public void getHaveData(IHashObject queryParams, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string methodNameNATDIITJRNV = "getHaveData";
			string[] parameterNamesNATDIITJRNV = new string[] { "queryParams" };
			object[] parameterValuesNATDIITJRNV = new object[] { queryParams };
			base.Invoke(methodNameNATDIITJRNV, new HashObject(parameterNamesNATDIITJRNV, parameterValuesNATDIITJRNV), onSuccess,null);
		}
	}

}
