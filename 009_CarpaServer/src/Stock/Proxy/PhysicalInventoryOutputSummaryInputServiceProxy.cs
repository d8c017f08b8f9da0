using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    /// The page service of the client's PhysicalInventoryOutputSummaryInput page.
    /// </summary>
    public class PhysicalInventoryOutputSummaryInputServiceProxy : PageServiceProxy
    {
        public PhysicalInventoryOutputSummaryInputServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.PhysicalInventoryOutputSummaryInputService.ajax")
        {
        }
    }
}
