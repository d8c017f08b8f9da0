/*
 * Binds a proxy to the remote BankAccountSelectorService .ajax address and declares no operations
 * of its own.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Data;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    using CarpaServer;

    public class BankAccountSelectorServiceProxy : PageServiceProxy
    {
        public BankAccountSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Common.BankAccountSelectorService.ajax")
        {
        }
    }
}
