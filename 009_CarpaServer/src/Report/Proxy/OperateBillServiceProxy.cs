using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's OperateBill page.
    /// </summary>
    public class OperateBillServiceProxy : PageServiceProxy
    {
        public OperateBillServiceProxy()
            : base("CarpaServer/CarpaServer.Report.OperateBillService.ajax")
        {
        }

        public void DeleteBill(string vchcode)
        {
            base.Invoke("DeleteBill", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        public int ErpBakdly(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<int>("ErpBakdly", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }

        public string GetSgenerate(int vchcode)
        {
            return base.Invoke<string>("GetSgenerate", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        public void UpdateBillPost(string erpvchs, int p2)
        {
            base.Invoke("UpdateBillPost", new Carpa.Collections.HashObject(new string[] { "erpvchs", "p2" }, new object[] { erpvchs, p2 }));
        }
    }
}
