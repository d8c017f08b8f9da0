/*
 * Binds the inherited PageServiceProxy behaviour to the Account InternalBtypeQryService address
 * string and declares no calls of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
    public class InternalBtypeQryServiceProxy : PageServiceProxy
    {
        public InternalBtypeQryServiceProxy()
            : base("CarpaServer/CarpaServer.Account.InternalBtypeQryService.ajax")
        {
        }
    }
}
