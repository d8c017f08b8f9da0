using Carpa.Net;

namespace CarpaServer.Init.Proxy
{
    /// <summary>
    /// The page service of the client's InitModLendE page.
    /// </summary>
    public class InitModLendEServiceProxy : PageServiceProxy
    {
        public InitModLendEServiceProxy()
            : base("CarpaServer/CarpaServer.Init.InitModLendEService.ajax")
        {
        }
    }
}
