using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's QrySalePromotionManagement page.
    /// </summary>
    public class QrySalePromotionManagementServiceProxy : PageServiceProxy
    {
        public QrySalePromotionManagementServiceProxy()
            : base("CarpaServer/CarpaServer.Report.QrySalePromotionManagementService.ajax")
        {
        }
    }
}
