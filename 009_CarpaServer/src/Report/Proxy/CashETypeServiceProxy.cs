using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's CashEType page.
    /// </summary>
    public class CashETypeServiceProxy : PageServiceProxy
    {
        public CashETypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.CashETypeService.ajax")
        {
        }
    }
}
