using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's OutPriceFxUnit page.
    /// </summary>
    public class OutPriceFxUnitServiceProxy : PageServiceProxy
    {
        public OutPriceFxUnitServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.OutPriceFxUnitService.ajax")
        {
        }
    }
}
