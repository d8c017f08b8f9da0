/*
 * Client proxy for the Vch ExplainTextDialog service with one asynchronous call. That call sends
 * two strings in a HashObject through the inherited Invoke.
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
	public class ExplainTextDialogServiceProxy : PageServiceProxy
	{
		public ExplainTextDialogServiceProxy() : base("CarpaServer/CarpaServer.Vch.ExplainTextDialogService.ajax")
		{
		}

		/// <summary>
		/// The names array lists txt before title, matching the values array. The string result is
		/// delivered only through onSuccess.
		/// </summary>
		public void UploadText(string txt, string title, WebServiceSucceedEventHandler<string> onSuccess)
		{
			string methodNameQEPIIPVSNI = "UploadText";
			string[] parameterNamesQEPIIPVSNI = new string[] { "txt", "title" };
			object[] parameterValuesQEPIIPVSNI = new object[] { txt, title };
			base.Invoke(methodNameQEPIIPVSNI, new HashObject(parameterNamesQEPIIPVSNI, parameterValuesQEPIIPVSNI), onSuccess,null);
		}
	}

}
