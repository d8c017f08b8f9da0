using Carpa.Net;

namespace CarpaServer.User.Proxy
{
    /// <summary>
    /// The page service of the client's StockVchtypeManager page.
    /// </summary>
    public class StockVchtypeManagerServiceProxy : PageServiceProxy
    {
        public StockVchtypeManagerServiceProxy()
            : base("CarpaServer/CarpaServer.User.StockVchtypeManagerService.ajax")
        {
        }

        public void CanDelete(int vchType, int vchCode, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("CanDelete", new Carpa.Collections.HashObject(new string[] { "vchType", "vchCode" }, new object[] { vchType, vchCode }), onSuccess);
        }

        public int GetAuditState(int vchType, int vchCode)
        {
            return base.Invoke<int>("GetAuditState", new Carpa.Collections.HashObject(new string[] { "vchType", "vchCode" }, new object[] { vchType, vchCode }));
        }

        public bool CheckOrderAudit()
        {
            return base.Invoke<bool>("CheckOrderAudit", new Carpa.Collections.HashObject());
        }

        public void DeleteStockBill(int vchType, int vchCode, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("DeleteStockBill", new Carpa.Collections.HashObject(new string[] { "vchType", "vchCode" }, new object[] { vchType, vchCode }), onSuccess);
        }
    }
}
