using Carpa.Net;

namespace CarpaServer.Other.SelveLio.Proxy
{
    /// <summary>
    /// The page service of the client's ErrorShow page.
    /// </summary>
    public class ErrorShowServiceProxy : PageServiceProxy
    {
        public ErrorShowServiceProxy()
            : base("CarpaServer/CarpaServer.Other.SelveLio.ErrorShowService.ajax")
        {
        }
    }
}
