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

        public void AuditQrySalePromotionManagement(Carpa.Collections.IHashObject action, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("AuditQrySalePromotionManagement", new Carpa.Collections.HashObject(new string[] { "action" }, new object[] { action }), onSuccess);
        }

        public void DelQrySalePromotionManagement(Carpa.Collections.IHashObject action, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("DelQrySalePromotionManagement", new Carpa.Collections.HashObject(new string[] { "action" }, new object[] { action }), onSuccess);
        }
    }
}
