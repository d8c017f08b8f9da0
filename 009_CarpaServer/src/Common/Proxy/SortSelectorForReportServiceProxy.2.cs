/*
 * Adds no methods; it only fixes the SortSelectorForReportService endpoint path for
 * PageServiceProxy use.
 */
namespace CarpaServer.Common.Proxy
{
    using Carpa.Net;

    public class SortSelectorForReportServiceProxy : PageServiceProxy
    {
        public SortSelectorForReportServiceProxy() : base("CarpaServer/CarpaServer.Common.SortSelectorForReportService.ajax")
        {
        }
    }
}
