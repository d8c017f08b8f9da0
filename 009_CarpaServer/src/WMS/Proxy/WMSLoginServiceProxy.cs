/*
 * Client proxy for the WMS WMSLoginService ajax endpoint; LoginUrl sends an empty HashObject and
 * passes the string the service returns to onSuccess.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.WMS.Proxy
{
	public class WMSLoginServiceProxy : PageServiceProxy
	{
		public WMSLoginServiceProxy() : base("CarpaServer/CarpaServer.WMS.WMSLoginService.ajax") { }

		public void LoginUrl(Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
		{
			Invoke<string>("LoginUrl",new Carpa.Collections.HashObject(),onSuccess,null);
		}
	} // End of class WMSLoginServiceProxy
} // End of namespace CarpaServer.WMS.Proxy
