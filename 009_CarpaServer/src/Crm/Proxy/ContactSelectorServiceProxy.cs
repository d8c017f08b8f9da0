using Carpa.Net;

namespace CarpaServer.Crm.Proxy
{
	/// <summary>
	/// Only binds the service path; no operations are declared.
	/// </summary>
	public class ContactSelectorServiceProxy : PageServiceProxy
	{
		public ContactSelectorServiceProxy() : base("CarpaServer/CarpaServer.Crm.ContactSelectorService.ajax") { }
	} // End of class ContactSelectorServiceProxy
} // End of namespace CarpaServer.Crm.Proxy
