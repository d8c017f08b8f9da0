/*
 * Only binds its service path in the base constructor; every call on it is one inherited from
 * PageServiceProxy.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
    public class BillDzCxGcSpCgHhServiceProxy : PageServiceProxy
    {
        public BillDzCxGcSpCgHhServiceProxy() : base("CarpaServer/CarpaServer.Account.BillDzCxGcSpCgHhService.ajax") { }     

    }
}
