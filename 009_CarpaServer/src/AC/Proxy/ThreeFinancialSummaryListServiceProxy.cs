/*
 * Passes the ThreeFinancialSummaryListService ajax path to PageServiceProxy and adds no operations
 * of its own.
 */
namespace CarpaServer.AC.Proxy {
    using Carpa.Net;
    using System.Runtime.CompilerServices;

    public class ThreeFinancialSummaryListServiceProxy : PageServiceProxy {
        public ThreeFinancialSummaryListServiceProxy() : base("CarpaServer/CarpaServer.AC.ThreeFinancialSummaryListService.ajax") {
        }
    }
}
