using Carpa.Net;

namespace CarpaServer.Bill.OtherBill.Proxy
{
    /// <summary>
    /// The page service of the client's QryPromotionManagement page.
    /// </summary>
    public class QryPromotionManagementServiceProxy : PageServiceProxy
    {
        public QryPromotionManagementServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.OtherBill.QryPromotionManagementService.ajax")
        {
        }
    }
}
