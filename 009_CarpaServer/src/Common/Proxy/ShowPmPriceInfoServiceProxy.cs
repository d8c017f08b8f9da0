/*
 * Client proxy for the ShowPmPriceInfo service with one asynchronous save call. The call wraps its
 * argument in a HashObject and passes it to the inherited Invoke.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Linq.Expressions;



namespace CarpaServer.Common.Proxy
{
	public class ShowPmPriceInfoServiceProxy : PageServiceProxy
	{
		public ShowPmPriceInfoServiceProxy() : base("CarpaServer/CarpaServer.Common.ShowPmPriceInfoService.ajax")
		{
		}

		/// <summary>
		/// Sends obj under the name obj, and the callback receives an int; the method itself
		/// returns nothing.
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
