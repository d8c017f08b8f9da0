/*
 * Client proxy for the Auditing OperatorSelectorService ajax endpoint, offering one remote call,
 * getEmployeeFullName, in two forms: one hands the string result to onSuccess, and the other
 * returns that string to the caller.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Auditing.Proxy
{
	public class OperatorSelectorServiceProxy : PageServiceProxy
	{
		public OperatorSelectorServiceProxy() : base("CarpaServer/CarpaServer.Auditing.OperatorSelectorService.ajax") { }

		public void getEmployeeFullName(string idlist, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
		{
			Invoke<string>("getEmployeeFullName",new Carpa.Collections.HashObject(new string[] { "idlist" },new object[] { idlist }),onSuccess,null);
		}

		public string getEmployeeFullName(string idlist)
		{
			return Invoke<string>("getEmployeeFullName",new Carpa.Collections.HashObject(new string[] { "idlist" },new object[] { idlist }));
		}
	} // End of class OperatorSelectorServiceProxy
} // End of namespace CarpaServer.Auditing.Proxy
