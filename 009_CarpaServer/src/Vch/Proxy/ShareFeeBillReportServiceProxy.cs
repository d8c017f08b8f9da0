using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
	/// <summary>
	/// Only binds the service path; no operations are declared.
	/// </summary>
	public class ShareFeeBillReportServiceProxy : PageServiceProxy
	{
		public ShareFeeBillReportServiceProxy() : base("CarpaServer/CarpaServer.Vch.ShareFeeBillReportService.ajax") { }
	} // End of class ShareFeeBillReportServiceProxy
} // End of namespace CarpaServer.Vch.Proxy
