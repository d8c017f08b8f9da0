/*
 * Passes the FixedAssetsMonthProcCheckService ajax path to PageServiceProxy and adds no operations
 * of its own.
 */
namespace CarpaServer.AC.Proxy {
    using Carpa.Net;
    using System.Runtime.CompilerServices;

    public class FixedAssetsMonthProcCheckServiceProxy : PageServiceProxy {
        public FixedAssetsMonthProcCheckServiceProxy() : base("CarpaServer/CarpaServer.AC.FixedAssetsMonthProcCheckService.ajax") {
        }
    }
}
