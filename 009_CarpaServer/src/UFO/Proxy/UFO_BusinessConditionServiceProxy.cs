using Carpa.Net;

namespace CarpaServer.UFO.Proxy
{
	/// <summary>
	/// Only binds the service path; no operations are declared.
	/// </summary>
	public class UFO_BusinessConditionServiceProxy : PageServiceProxy
	{
		public UFO_BusinessConditionServiceProxy() : base("CarpaServer/CarpaServer.UFO.UFO_BusinessConditionService.ajax") { }
	} // End of class UFO_BusinessConditionServiceProxy
} // End of namespace CarpaServer.UFO.Proxy
