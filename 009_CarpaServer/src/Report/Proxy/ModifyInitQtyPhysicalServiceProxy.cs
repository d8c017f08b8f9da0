using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ModifyInitQtyPhysical page.
    /// </summary>
    public class ModifyInitQtyPhysicalServiceProxy : PageServiceProxy
    {
        public ModifyInitQtyPhysicalServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ModifyInitQtyPhysicalService.ajax")
        {
        }
    }
}
