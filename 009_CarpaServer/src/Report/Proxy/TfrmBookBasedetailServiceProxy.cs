using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's TfrmBookBasedetail page.
    /// </summary>
    public class TfrmBookBasedetailServiceProxy : PageServiceProxy
    {
        public TfrmBookBasedetailServiceProxy()
            : base("CarpaServer/CarpaServer.Report.TfrmBookBasedetailService.ajax")
        {
        }
    }
}
