using Carpa.Net;

namespace CarpaServer.Tc.Proxy
{
    /// <summary>
    /// The page service of the client's SnCodeSelector page.
    /// </summary>
    public class SnCodeSelectorServiceProxy : PageServiceProxy
    {
        public SnCodeSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Tc.SnCodeSelectorService.ajax")
        {
        }
    }
}
