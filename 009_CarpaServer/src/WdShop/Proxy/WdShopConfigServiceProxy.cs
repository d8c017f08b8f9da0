/*
 * Client proxy for the WdShop WdShopConfig service with two asynchronous calls. Each wraps its
 * argument in a HashObject for the inherited Invoke.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Linq.Expressions;



namespace CarpaServer.WdShop.Proxy
{
	public class WdShopConfigServiceProxy : PageServiceProxy
	{
		public WdShopConfigServiceProxy() : base("CarpaServer/CarpaServer.WdShop.WdShopConfigService.ajax")
		{
		}

		/// <summary>
		/// The double minute is boxed into the values array unchanged, so a value such as 2.5 is
		/// sent as 2.5. The non-generic callback carries no typed result.
		/// </summary>
		public void WdAutoDownload(double minute, WebServiceSucceedEventHandler onSuccess)
		{
			string methodNameNMINRAHCZQ = "WdAutoDownload";
			string[] parameterNamesNMINRAHCZQ = new string[] { "minute" };
			object[] parameterValuesNMINRAHCZQ = new object[] { minute };
			base.Invoke(methodNameNMINRAHCZQ, new HashObject(parameterNamesNMINRAHCZQ, parameterValuesNMINRAHCZQ), onSuccess,null);
		}
		/// <summary>
		/// Sends data under the name data, and the bool result reaches the caller only through
		/// onSuccess.
		/// </summary>
		public void Save(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string methodNameJPONGKVEAW = "Save";
			string[] parameterNamesJPONGKVEAW = new string[] { "data" };
			object[] parameterValuesJPONGKVEAW = new object[] { data };
			base.Invoke(methodNameJPONGKVEAW, new HashObject(parameterNamesJPONGKVEAW, parameterValuesJPONGKVEAW), onSuccess,null);
		}
	}

}
