using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's InPriceFxUnit page.
    /// </summary>
    public class InPriceFxUnitServiceProxy : PageServiceProxy
    {
        public InPriceFxUnitServiceProxy()
            : base("CarpaServer/CarpaServer.Report.InPriceFxUnitService.ajax")
        {
        }
    }
}
