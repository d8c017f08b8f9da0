using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's DocumentQueryType page.
    /// </summary>
    public class DocumentQueryTypeServiceProxy : PageServiceProxy
    {
        public DocumentQueryTypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.DocumentQueryTypeService.ajax")
        {
        }
    }
}
