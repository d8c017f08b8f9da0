/*
 * Points a PageServiceProxy at the CarpaServer.Account.GetDrawBarService ajax address and adds no
 * calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
    public class GetDrawBarServiceProxy:PageServiceProxy
    {
        public GetDrawBarServiceProxy() : base("CarpaServer/CarpaServer.Account.GetDrawBarService.ajax") { }
    }
}
