using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's JMDApplyGoods page.
    /// </summary>
    public class JMDApplyGoodsServiceProxy : PageServiceProxy
    {
        public JMDApplyGoodsServiceProxy()
            : base("CarpaServer/CarpaServer.Report.JMDApplyGoodsService.ajax")
        {
        }

        public void ApplyGoodsAudit(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("ApplyGoodsAudit", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }

        public void CanBillModefy(int vchcode, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("CanBillModefy", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }), onSuccess);
        }

        public void DeleteApplyGoodsNdx(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("DeleteApplyGoodsNdx", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }

        public System.Collections.IList GetAudit(string p1)
        {
            return base.Invoke<System.Collections.IList>("GetAudit", new Carpa.Collections.HashObject(new string[] { "p1" }, new object[] { p1 }));
        }

        public int GetAuditLevel()
        {
            return base.Invoke<int>("GetAuditLevel", new Carpa.Collections.HashObject());
        }

        public void InsertDraf(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("InsertDraf", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }

        public void ModiyApplyGoods(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("ModiyApplyGoods", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }
    }
}
