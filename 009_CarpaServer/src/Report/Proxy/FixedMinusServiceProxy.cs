using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FixedMinus page.
    /// </summary>
    public class FixedMinusServiceProxy : PageServiceProxy
    {
        public FixedMinusServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FixedMinusService.ajax")
        {
        }
    }
}
