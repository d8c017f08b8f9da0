using Carpa.Net;

namespace CarpaServer.UFO.Proxy
{
    /// <summary>
    /// The page service of the client's SelCustomRpt page.
    /// </summary>
    public class SelCustomRptServiceProxy : PageServiceProxy
    {
        public SelCustomRptServiceProxy()
            : base("CarpaServer/CarpaServer.UFO.SelCustomRptService.ajax")
        {
        }
    }
}
