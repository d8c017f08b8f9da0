using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's StatLendBrrowBackPtype page.
    /// </summary>
    public class StatLendBrrowBackPtypeServiceProxy : PageServiceProxy
    {
        public StatLendBrrowBackPtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.StatLendBrrowBackPtypeService.ajax")
        {
        }
    }
}
