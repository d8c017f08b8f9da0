/*
 * Proxy offering GetLoginUrl, which sends supplierName as its one key and delivers a string to the
 * callback.
 */
using Carpa.Collections;

namespace CarpaServer.Belvovel.Proxy
{
	public class OrderSelectServiceProxy : Carpa.Net.PageServiceProxy
	{
		public OrderSelectServiceProxy():base("CarpaServer/CarpaServer.Belvovel.OrderSelectService.ajax") {}
		public void GetLoginUrl(string supplierName,Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
		{
			
			string methodName = "GetLoginUrl";
			string[] parameterNames = new string[]{"supplierName"};
			object[] parameterValues = new object[]{supplierName};
			// Only a callback form exists, so the string result can be read only inside onSuccess.
			base.Invoke<string>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
	}
}
