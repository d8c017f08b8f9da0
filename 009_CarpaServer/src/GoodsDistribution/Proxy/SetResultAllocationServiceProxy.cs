using Carpa.Net;

namespace CarpaServer.GoodsDistribution.Proxy
{
    /// <summary>
    /// The page service of the client's SetResultAllocation page.
    /// </summary>
    public class SetResultAllocationServiceProxy : PageServiceProxy
    {
        public SetResultAllocationServiceProxy()
            : base("CarpaServer/CarpaServer.GoodsDistribution.SetResultAllocationService.ajax")
        {
        }
    }
}
