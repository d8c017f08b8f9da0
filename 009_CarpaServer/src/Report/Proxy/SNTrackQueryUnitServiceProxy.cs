using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's SNTrackQueryUnit page.
    /// </summary>
    public class SNTrackQueryUnitServiceProxy : PageServiceProxy
    {
        public SNTrackQueryUnitServiceProxy()
            : base("CarpaServer/CarpaServer.Report.SNTrackQueryUnitService.ajax")
        {
        }
    }
}
