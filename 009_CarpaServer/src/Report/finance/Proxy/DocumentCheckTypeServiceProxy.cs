using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's DocumentCheckType page.
    /// </summary>
    public class DocumentCheckTypeServiceProxy : PageServiceProxy
    {
        public DocumentCheckTypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.DocumentCheckTypeService.ajax")
        {
        }
    }
}
