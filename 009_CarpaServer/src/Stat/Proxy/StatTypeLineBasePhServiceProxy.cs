/*
 * Passes the StatTypeLineBasePhService ajax path to PageServiceProxy and declares no operations.
 */
namespace CarpaServer.Stat.Proxy {
    using Carpa.Net;
    using System.Runtime.CompilerServices;

    public class StatTypeLineBasePhServiceProxy : PageServiceProxy {
        public StatTypeLineBasePhServiceProxy() : base("CarpaServer/CarpaServer.Stat.StatTypeLineBasePhService.ajax") {
        }
    }
}
