/*
 * Binds the balance-selection service path and declares no calls of its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
    public class BalanceSelectServiceProxy : PageServiceProxy
    {
        public BalanceSelectServiceProxy() : base("CarpaServer/CarpaServer.Vch.BalanceSelectService.ajax") { }     

    }
}
