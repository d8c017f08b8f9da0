/*
 * Client proxy for the QP.Nvip VipMReachdayALert service with one asynchronous call whose result
 * is a list.
 */
using System.Collections.Generic;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Linq.Expressions;



namespace CarpaServer.QP.Nvip.Proxy
{
	public class VipMReachdayALertServiceProxy : PageServiceProxy
	{
		public VipMReachdayALertServiceProxy() : base("CarpaServer/CarpaServer.QP.Nvip.VipMReachdayALertService.ajax")
		{
		}

		/// <summary>
		/// The name sent is PagerId with a capital P, matching the parameter as written. The result
		/// is delivered to onSuccess as an IList.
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
