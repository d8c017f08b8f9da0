using Carpa.Net;

namespace CarpaServer.WMS.BaseSync.Proxy
{
	/// <summary>
	/// Only binds the service path; no operations are declared.
	/// </summary>
	public class WmsErrorShowServiceProxy : PageServiceProxy
	{
		public WmsErrorShowServiceProxy() : base("CarpaServer/CarpaServer.WMS.BaseSync.WmsErrorShowService.ajax") { }
	} // End of class WmsErrorShowServiceProxy
} // End of namespace CarpaServer.WMS.BaseSync.Proxy
