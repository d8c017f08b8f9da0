using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's TAccountYearFee page.
    /// </summary>
    public class TAccountYearFeeServiceProxy : PageServiceProxy
    {
        public TAccountYearFeeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.TAccountYearFeeService.ajax")
        {
        }
    }
}
