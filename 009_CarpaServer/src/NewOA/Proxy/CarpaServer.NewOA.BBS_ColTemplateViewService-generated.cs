/*
 * Client proxy for the BBS_ColTemplateView service. Unlike most proxies here, it derives from
 * OAUtilsClientServiceProxy rather than PageServiceProxy, so its base constructor and Invoke come
 * from that class. Its one call sends a list and a hash together in a single HashObject.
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



namespace CarpaServer.NewOA.Proxy
{
	public class BBS_ColTemplateViewServiceProxy : OAUtilsClientServiceProxy
	{
		public BBS_ColTemplateViewServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_ColTemplateViewService.ajax")
		{
		}

		/// <summary>
		/// Both arguments go in one HashObject, listObj first and obj second, and the names array
		/// has to keep that same order. The result arrives as a bool through onSuccess.
		/// </summary>
		public void modifypoewr(IList listObj, IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string methodNameQKMMYWTDJC = "modifypoewr";
			string[] parameterNamesQKMMYWTDJC = new string[] { "listObj", "obj" };
			object[] parameterValuesQKMMYWTDJC = new object[] { listObj, obj };
			base.Invoke(methodNameQKMMYWTDJC, new HashObject(parameterNamesQKMMYWTDJC, parameterValuesQKMMYWTDJC), onSuccess,null);
		}
	}

}
