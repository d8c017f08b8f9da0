using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's StatLendBrrowPtype page.
    /// </summary>
    public class StatLendBrrowPtypeServiceProxy : PageServiceProxy
    {
        public StatLendBrrowPtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.StatLendBrrowPtypeService.ajax")
        {
        }
    }
}
