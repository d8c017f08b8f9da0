using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's DraftDJType page.
    /// </summary>
    public class DraftDJTypeServiceProxy : PageServiceProxy
    {
        public DraftDJTypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.DraftDJTypeService.ajax")
        {
        }
    }
}
