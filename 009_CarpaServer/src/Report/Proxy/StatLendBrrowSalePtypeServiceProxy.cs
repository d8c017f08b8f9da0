using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's StatLendBrrowSalePtype page.
    /// </summary>
    public class StatLendBrrowSalePtypeServiceProxy : PageServiceProxy
    {
        public StatLendBrrowSalePtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.StatLendBrrowSalePtypeService.ajax")
        {
        }
    }
}
