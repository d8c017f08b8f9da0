/*
 * Client proxy for the WMS WMSBind service with one asynchronous call. That call wraps its
 * argument in a HashObject and passes it to the inherited Invoke.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Linq.Expressions;



namespace CarpaServer.WMS.Proxy
{
	public class WMSBindServiceProxy : PageServiceProxy
	{
		public WMSBindServiceProxy() : base("CarpaServer/CarpaServer.WMS.WMSBindService.ajax")
		{
		}

		/// <summary>
		/// Sends data under the name data, and the IHashObject result reaches the caller only
		/// through onSuccess.
		/// </summary>
		public void WMSBind(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			string methodNameJUUVQLYJUZ = "WMSBind";
			string[] parameterNamesJUUVQLYJUZ = new string[] { "data" };
			object[] parameterValuesJUUVQLYJUZ = new object[] { data };
			base.Invoke(methodNameJUUVQLYJUZ, new HashObject(parameterNamesJUUVQLYJUZ, parameterValuesJUUVQLYJUZ), onSuccess,null);
		}
	}

}
