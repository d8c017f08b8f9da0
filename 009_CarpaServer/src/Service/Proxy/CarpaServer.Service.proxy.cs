namespace CarpaServer.Service.Proxy {
	using Carpa;
	using Carpa.Collections;
	using Carpa.Net;
	
	/// <summary>
	/// Only inherited PageServiceProxy calls are made against the SMS settings endpoint.
	/// </summary>
	public class SMSSendInfoParmsServiceProxy: PageServiceProxy {
		public SMSSendInfoParmsServiceProxy(): base("CarpaServer/CarpaServer.Service.SMSSendInfoParmsService.ajax") {
		} // end constructor
	} // end class SMSSendInfoParmsServiceProxy
} // end namespace CarpaServer.Service.Proxy
