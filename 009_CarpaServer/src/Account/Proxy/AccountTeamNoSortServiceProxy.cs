/*
 * Binds one service path through the base constructor and adds no calls, so callers use only what
 * PageServiceProxy provides.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
    public class AccountTeamNoSortServiceProxy : PageServiceProxy
    {
        public AccountTeamNoSortServiceProxy() : base("CarpaServer/CarpaServer.Account.AccountTeamNoSortService.ajax") { }     

    }
}
