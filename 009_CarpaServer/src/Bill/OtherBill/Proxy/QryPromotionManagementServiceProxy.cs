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

        public void AuditQryPromotionManagement(Carpa.Collections.IHashObject pageParam, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("AuditQryPromotionManagement", new Carpa.Collections.HashObject(new string[] { "pageParam" }, new object[] { pageParam }), onSuccess);
        }

        public void DelQryPromotionManagement(Carpa.Collections.IHashObject pageParam, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("DelQryPromotionManagement", new Carpa.Collections.HashObject(new string[] { "pageParam" }, new object[] { pageParam }), onSuccess);
        }

        public bool IsExistPromoPtypeInBill(string vchcode)
        {
            return base.Invoke<bool>("IsExistPromoPtypeInBill", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        public void PromoDelay(Carpa.Collections.IHashObject pageParam, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("PromoDelay", new Carpa.Collections.HashObject(new string[] { "pageParam" }, new object[] { pageParam }), onSuccess);
        }
    }
}
