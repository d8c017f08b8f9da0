using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's JMDApplyGoods page.
    /// </summary>
    public class JMDApplyGoodsServiceProxy : PageServiceProxy
    {
        public JMDApplyGoodsServiceProxy()
            : base("CarpaServer/CarpaServer.Report.JMDApplyGoodsService.ajax")
        {
        }
    }
}
