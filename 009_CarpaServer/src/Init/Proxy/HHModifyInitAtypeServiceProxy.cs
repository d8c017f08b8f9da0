using Carpa.Net;

namespace CarpaServer.Init.Proxy
{
    /// <summary>
    /// The page service of the client's HHModifyInitAtype page.
    /// </summary>
    public class HHModifyInitAtypeServiceProxy : PageServiceProxy
    {
        public HHModifyInitAtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Init.HHModifyInitAtypeService.ajax")
        {
        }
    }
}
