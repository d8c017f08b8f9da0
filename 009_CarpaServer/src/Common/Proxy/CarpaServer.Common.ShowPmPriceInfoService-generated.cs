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



namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// Client proxy for the remote price info display service.
	/// </summary>
	public class ShowPmPriceInfoServiceProxy : PageServiceProxy
	{
		public ShowPmPriceInfoServiceProxy() : base("CarpaServer/CarpaServer.Common.ShowPmPriceInfoService.ajax")
		{
		}

		/// <summary>
		/// Sends the hash as "obj" and delivers the server's int result to onSuccess.
		/// </summary>
		public void SavePTypeInfo(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess)
		{
			string methodNameBHOZIMHYWV = "SavePTypeInfo";
			string[] parameterNamesBHOZIMHYWV = new string[] { "obj" };
			object[] parameterValuesBHOZIMHYWV = new object[] { obj };
			base.Invoke(methodNameBHOZIMHYWV, new HashObject(parameterNamesBHOZIMHYWV, parameterValuesBHOZIMHYWV), onSuccess,null);
		}
	}

}
