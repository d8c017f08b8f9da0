using Carpa.Net;

namespace CarpaServer.Init.Proxy
{
    /// <summary>
    /// The page service of the client's ModifySideQty page.
    /// </summary>
    public class ModifySideQtyServiceProxy : PageServiceProxy
    {
        public ModifySideQtyServiceProxy()
            : base("CarpaServer/CarpaServer.Init.ModifySideQtyService.ajax")
        {
        }
    }
}
