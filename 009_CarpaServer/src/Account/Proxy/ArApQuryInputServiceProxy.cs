/*
 * Passes the ArApQuryInputService ajax path to PageServiceProxy and declares no operations.
 */
namespace CarpaServer.Account.Proxy {
    using Carpa.Net;
    using System.Runtime.CompilerServices;

    public class ArApQuryInputServiceProxy : PageServiceProxy {
        public ArApQuryInputServiceProxy() : base("CarpaServer/CarpaServer.Account.ArApQuryInputService.ajax") {
        }
    }
}
