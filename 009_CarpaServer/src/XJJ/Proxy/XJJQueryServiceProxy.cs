using Carpa.Net;

namespace CarpaServer.XJJ.Proxy
{
    /// <summary>
    /// The page service of the client's XJJQuery page.
    /// </summary>
    public class XJJQueryServiceProxy : PageServiceProxy
    {
        public XJJQueryServiceProxy()
            : base("CarpaServer/CarpaServer.XJJ.XJJQueryService.ajax")
        {
        }
    }
}
