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



namespace CarpaServer.Crm.Proxy
{
	/// <summary>
	/// Client proxy for the remote contact service.
	/// </summary>
	public class ContactServiceProxy : PageServiceProxy
	{
		public ContactServiceProxy() : base("CarpaServer/CarpaServer.Crm.ContactService.ajax")
		{
		}

		/// <summary>
		/// Asynchronous add; the record hash is sent as "data", and the callback carries no result.
		/// </summary>
		public void Add(IHashObject data, WebServiceSucceedEventHandler onSuccess)
		{
			string methodNameBTJTYPZDDU = "Add";
			string[] parameterNamesBTJTYPZDDU = new string[] { "data" };
			object[] parameterValuesBTJTYPZDDU = new object[] { data };
			base.Invoke(methodNameBTJTYPZDDU, new HashObject(parameterNamesBTJTYPZDDU, parameterValuesBTJTYPZDDU), onSuccess,null);
		}
		/// <summary>
		/// Same shape as Add; only the method name string selects the server action.
		/// </summary>
		public void Edit(IHashObject data, WebServiceSucceedEventHandler onSuccess)
		{
			string methodNameNEZXLDBJNA = "Edit";
			string[] parameterNamesNEZXLDBJNA = new string[] { "data" };
			object[] parameterValuesNEZXLDBJNA = new object[] { data };
			base.Invoke(methodNameNEZXLDBJNA, new HashObject(parameterNamesNEZXLDBJNA, parameterValuesNEZXLDBJNA), onSuccess,null);
		}
	}

}
