using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's QtyDataSaleGoodsStatOption page.
    /// </summary>
    public class QtyDataSaleGoodsStatOptionServiceProxy : PageServiceProxy
    {
        public QtyDataSaleGoodsStatOptionServiceProxy()
            : base("CarpaServer/CarpaServer.Report.QtyDataSaleGoodsStatOptionService.ajax")
        {
        }
    }
}
