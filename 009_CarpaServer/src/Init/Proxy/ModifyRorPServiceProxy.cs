using Carpa.Net;

namespace CarpaServer.Init.Proxy
{
    /// <summary>
    /// The page service of the client's ModifyRorP page.
    /// </summary>
    public class ModifyRorPServiceProxy : PageServiceProxy
    {
        public ModifyRorPServiceProxy()
            : base("CarpaServer/CarpaServer.Init.ModifyRorPService.ajax")
        {
        }
    }
}
