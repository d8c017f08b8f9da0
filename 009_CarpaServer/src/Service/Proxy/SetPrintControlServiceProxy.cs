/*
 * Client proxy for the Service SetPrintControlService ajax endpoint; Save sends data under the key
 * "data" and, through the untyped Invoke, signals completion to onSuccess without a result value.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy
{
	public class SetPrintControlServiceProxy : PageServiceProxy
	{
		public SetPrintControlServiceProxy() : base("CarpaServer/CarpaServer.Service.SetPrintControlService.ajax") { }

		public void Save(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("Save",new Carpa.Collections.HashObject(new string[] { "data" },new object[] { data }),onSuccess,null);
		}
	} // End of class SetPrintControlServiceProxy
} // End of namespace CarpaServer.Service.Proxy
