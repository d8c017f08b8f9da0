/*
 * Declares a page service proxy that only passes its ajax path to the base.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Crm.Proxy
{
	public class ContactQueryServiceProxy : PageServiceProxy
	{
		public ContactQueryServiceProxy():base("CarpaServer/CarpaServer.Crm.ContactQueryService.ajax")
		{}
	}
}
