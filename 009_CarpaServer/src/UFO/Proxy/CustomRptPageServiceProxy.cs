using Carpa.Net;

namespace CarpaServer.UFO.Proxy
{
    /// <summary>
    /// The page service of the client's CustomRptPage page.
    /// </summary>
    public class CustomRptPageServiceProxy : PageServiceProxy
    {
        public CustomRptPageServiceProxy()
            : base("CarpaServer/CarpaServer.UFO.CustomRptPageService.ajax")
        {
        }
    }
}
