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

        public void SaveResultAllocation(Carpa.Collections.IHashObject d, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("SaveResultAllocation", new Carpa.Collections.HashObject(new string[] { "d" }, new object[] { d }), onSuccess);
        }
    }
}
