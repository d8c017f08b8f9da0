using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FrmLEOWORK page.
    /// </summary>
    public class FrmLEOWORKServiceProxy : PageServiceProxy
    {
        public FrmLEOWORKServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FrmLEOWORKService.ajax")
        {
        }
    }
}
