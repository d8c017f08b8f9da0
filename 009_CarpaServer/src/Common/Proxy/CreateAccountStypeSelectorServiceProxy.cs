/*
 * Binds a proxy to the remote CreateAccountStypeSelectorService .ajax address and declares no
 * operations of its own.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    using CarpaServer;

    public class CreateAccountStypeSelectorServiceProxy : PageServiceProxy
    {
        public CreateAccountStypeSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Common.CreateAccountStypeSelectorService.ajax")
        {
        }
    }
}
