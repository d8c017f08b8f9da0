using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's TfrmPhysicalDetail page.
    /// </summary>
    public class TfrmPhysicalDetailServiceProxy : PageServiceProxy
    {
        public TfrmPhysicalDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Report.TfrmPhysicalDetailService.ajax")
        {
        }
    }
}
