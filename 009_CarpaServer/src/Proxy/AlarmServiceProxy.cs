/*
 * Client proxy for the AlarmService path with one asynchronous call that returns a list.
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



namespace CarpaServer.Proxy
{
	public class AlarmServiceProxy : PageServiceProxy
	{
		public AlarmServiceProxy() : base("CarpaServer/CarpaServer.AlarmService.ajax")
		{
		}

		/// <summary>
		/// Sends param under the name param, and the result is delivered to onSuccess as a
		/// non-generic IList.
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
