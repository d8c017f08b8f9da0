using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BtypePtypeDetail page.
    /// </summary>
    public class BtypePtypeDetailServiceProxy : PageServiceProxy
    {
        public BtypePtypeDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BtypePtypeDetailService.ajax")
        {
        }
    }
}
