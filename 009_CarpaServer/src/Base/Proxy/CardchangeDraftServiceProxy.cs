/*
 * Passes the CardchangeDraftService ajax path to PageServiceProxy and declares no operations.
 */
namespace CarpaServer.Base.Proxy {
    using Carpa.Net;
    using System.Runtime.CompilerServices;

    public class CardchangeDraftServiceProxy : PageServiceProxy {
        public CardchangeDraftServiceProxy() : base("CarpaServer/CarpaServer.Base.CardchangeDraftService.ajax") {
        }
    }
}
