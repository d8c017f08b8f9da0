using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's ACcountCQARAPYQSet page.
    /// </summary>
    public class ACcountCQARAPYQSetServiceProxy : PageServiceProxy
    {
        public ACcountCQARAPYQSetServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.ACcountCQARAPYQSetService.ajax")
        {
        }
    }
}
