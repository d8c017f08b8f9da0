using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// Only binds the service path; no operations are declared.
	/// </summary>
	public class BaseFilterRangePtypeServiceProxy : PageServiceProxy
	{
		public BaseFilterRangePtypeServiceProxy() : base("CarpaServer/CarpaServer.Common.BaseFilterRangePtypeService.ajax") { }
	} // End of class BaseFilterRangePtypeServiceProxy
} // End of namespace CarpaServer.Common.Proxy
