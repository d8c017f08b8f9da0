using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
	/// <summary>
	/// Only binds the service path; no operations are declared.
	/// </summary>
	public class VchBillConfigServiceProxy : PageServiceProxy
	{
		public VchBillConfigServiceProxy() : base("CarpaServer/CarpaServer.Vch.VchBillConfigService.ajax") { }
	} // End of class VchBillConfigServiceProxy
} // End of namespace CarpaServer.Vch.Proxy
