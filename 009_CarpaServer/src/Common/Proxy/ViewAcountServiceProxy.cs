using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// Only binds the service path; no operations are declared.
	/// </summary>
	public class ViewAcountServiceProxy : PageServiceProxy
	{
		public ViewAcountServiceProxy() : base("CarpaServer/CarpaServer.Common.ViewAcountService.ajax") { }
	} // End of class ViewAcountServiceProxy
} // End of namespace CarpaServer.Common.Proxy
