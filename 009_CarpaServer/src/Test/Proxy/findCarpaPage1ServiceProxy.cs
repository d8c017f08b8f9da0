/*
 * Proxy with one callback operation, SaveareaData, which sends no parameters and receives no
 * result.
 */
using Carpa.Collections;

namespace CarpaServer.Test.Proxy
{
	public class findCarpaPage1ServiceProxy : Carpa.Net.PageServiceProxy
	{
		public findCarpaPage1ServiceProxy():base("CarpaServer/CarpaServer.Test.findCarpaPage1Service.ajax") {}
		public void SaveareaData(Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			
			string methodName = "SaveareaData";
			// Empty name and value arrays make an empty HashObject, so only the operation name is
			// sent.
			string[] parameterNames = new string[]{};
			object[] parameterValues = new object[]{};
			base.Invoke(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
	}
}
