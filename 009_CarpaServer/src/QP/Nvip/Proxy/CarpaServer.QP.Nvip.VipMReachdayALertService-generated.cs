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



namespace CarpaServer.QP.Nvip.Proxy
{
	/// <summary>
	/// Client proxy for the remote VIP reach-day alert service.
	/// </summary>
	public class VipMReachdayALertServiceProxy : PageServiceProxy
	{
		public VipMReachdayALertServiceProxy() : base("CarpaServer/CarpaServer.QP.Nvip.VipMReachdayALertService.ajax")
		{
		}

		/// <summary>
		/// The parameter name keeps its capital "P" because the server matches on this exact name;
		/// the list comes back untyped.
		/// </summary>
		public void getAllDataTable(string PagerId, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			string methodNameMMNSTIYNGL = "getAllDataTable";
			string[] parameterNamesMMNSTIYNGL = new string[] { "PagerId" };
			object[] parameterValuesMMNSTIYNGL = new object[] { PagerId };
			base.Invoke(methodNameMMNSTIYNGL, new HashObject(parameterNamesMMNSTIYNGL, parameterValuesMMNSTIYNGL), onSuccess,null);
		}
	}

}
