using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Crm.Proxy
{
	///<summary>
    ///ContactQueryServiceProxy
    ///</summary>
    public class ContactQueryServiceProxy : PageServiceProxy
    {
        ///<summary>
        ///ContactQueryServiceProxy
        ///</summary>
        public ContactQueryServiceProxy() : base("CarpaServer/CarpaServer.Crm.ContactQueryService.ajax") { }
    }
}
