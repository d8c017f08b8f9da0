using Carpa.Net;

namespace CarpaServer.Init.Proxy
{
    /// <summary>
    /// The page service of the client's HH_LendInput page.
    /// </summary>
    public class HH_LendInputServiceProxy : PageServiceProxy
    {
        public HH_LendInputServiceProxy()
            : base("CarpaServer/CarpaServer.Init.HH_LendInputService.ajax")
        {
        }
    }
}
