/*
 * Points a PageServiceProxy at the CarpaServer.Account.AccountTeamNoSortService ajax path and adds
 * no service calls of its own.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
    public class AccountTeamNoSortServiceProxy : PageServiceProxy { 
        public AccountTeamNoSortServiceProxy()
            : base("CarpaServer/CarpaServer.Account.AccountTeamNoSortService.ajax")
        {
        }

    }
}
