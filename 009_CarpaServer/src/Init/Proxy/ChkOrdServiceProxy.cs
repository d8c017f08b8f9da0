using Carpa.Net;

namespace CarpaServer.Init.Proxy
{
    /// <summary>
    /// The page service of the client's ChkOrd page.
    /// </summary>
    public class ChkOrdServiceProxy : PageServiceProxy
    {
        public ChkOrdServiceProxy()
            : base("CarpaServer/CarpaServer.Init.ChkOrdService.ajax")
        {
        }
    }
}
