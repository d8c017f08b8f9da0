/*
 * Proxy whose only behavior is handing PageServiceProxy one fixed endpoint path.
 */
using Carpa.Net;

namespace CarpaServer.AdvancedCommission.Proxy
{
    public class CommissionReportQueryServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// The path is the full service type name, ending in .ajax.
        /// </summary>
        public CommissionReportQueryServiceProxy() : base("CarpaServer/CarpaServer.AdvancedCommission.CommissionReportQueryService.ajax")
        {
        }
    }
}
