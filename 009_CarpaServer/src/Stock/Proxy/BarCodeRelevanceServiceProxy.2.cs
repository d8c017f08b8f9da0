/*
 * Proxy with one callback operation that sends a data object and expects a bool back.
 */
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy
{
	public class BarCodeRelevanceServiceProxy : Carpa.Net.PageServiceProxy
	{
		public BarCodeRelevanceServiceProxy():base("CarpaServer/CarpaServer.Stock.BarCodeRelevanceService.ajax") {}
		public void saveData(IHashObject data,Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			
			// The operation name is sent exactly as written, beginning with a lower-case s, so its
			// case must stay as it is.
			string methodName = "saveData";
			string[] parameterNames = new string[]{"data"};
			object[] parameterValues = new object[]{data};
			base.Invoke<bool>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
	}
}
