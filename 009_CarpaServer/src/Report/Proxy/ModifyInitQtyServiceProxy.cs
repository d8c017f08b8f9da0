using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ModifyInitQty page.
    /// </summary>
    public class ModifyInitQtyServiceProxy : PageServiceProxy
    {
        public ModifyInitQtyServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ModifyInitQtyService.ajax")
        {
        }
    }
}
