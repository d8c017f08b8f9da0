using Carpa.Net;

namespace CarpaServer.Tc.Proxy
{
    /// <summary>
    /// The page service of the client's BmTypeSelector page.
    /// </summary>
    public class BmTypeSelectorServiceProxy : PageServiceProxy
    {
        public BmTypeSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Tc.BmTypeSelectorService.ajax")
        {
        }
    }
}
