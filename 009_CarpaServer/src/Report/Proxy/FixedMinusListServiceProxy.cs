using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FixedMinusList page.
    /// </summary>
    public class FixedMinusListServiceProxy : PageServiceProxy
    {
        public FixedMinusListServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FixedMinusListService.ajax")
        {
        }
    }
}
