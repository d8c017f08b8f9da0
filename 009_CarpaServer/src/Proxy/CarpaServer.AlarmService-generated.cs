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



namespace CarpaServer.Proxy
{
	/// <summary>
	/// Client proxy for the remote alarm service at the root namespace address.
	/// </summary>
	public class AlarmServiceProxy : PageServiceProxy
	{
		public AlarmServiceProxy() : base("CarpaServer/CarpaServer.AlarmService.ajax")
		{
		}

		/// <summary>
		/// Sends the hash as "param"; the result is returned as an untyped list.
		/// </summary>
		public void GetHit(IHashObject param, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			string methodNameNGENBZGMDY = "GetHit";
			string[] parameterNamesNGENBZGMDY = new string[] { "param" };
			object[] parameterValuesNGENBZGMDY = new object[] { param };
			base.Invoke(methodNameNGENBZGMDY, new HashObject(parameterNamesNGENBZGMDY, parameterValuesNGENBZGMDY), onSuccess,null);
		}
	}

}
