/*
 * Declares a proxy that adds no methods; the constructor only binds the base class to its own
 * service path.
 */
using System.Runtime.CompilerServices;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.PersonalHomePage.Proxy {
    public class MyPendingAuditListServiceProxy : PageServiceProxy  {
        public MyPendingAuditListServiceProxy() : base("CarpaServer/CarpaServer.PersonalHomePage.MyPendingAuditListService.ajax") {
        }
    }
}
