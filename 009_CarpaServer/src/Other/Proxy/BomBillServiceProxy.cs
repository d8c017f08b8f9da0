using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's BomBill page.
    /// </summary>
    public class BomBillServiceProxy : PageServiceProxy
    {
        public BomBillServiceProxy()
            : base("CarpaServer/CarpaServer.Other.BomBillService.ajax")
        {
        }

        public void EditBomBill(Carpa.Collections.IHashObject hq, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("EditBomBill", new Carpa.Collections.HashObject(new string[] { "hq" }, new object[] { hq }), onSuccess);
        }

        public System.Collections.IList GetBomPtypeChildTree(string pid)
        {
            return base.Invoke<System.Collections.IList>("GetBomPtypeChildTree", new Carpa.Collections.HashObject(new string[] { "pid" }, new object[] { pid }));
        }

        public System.Collections.IList GetBomPtypeTreeData(int vchCode)
        {
            return base.Invoke<System.Collections.IList>("GetBomPtypeTreeData", new Carpa.Collections.HashObject(new string[] { "vchCode" }, new object[] { vchCode }));
        }

        public void GetBomTreeDataSource(Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetBomTreeDataSource", new Carpa.Collections.HashObject(), onSuccess);
        }

        public bool IsDeleteBOM(int vchcode)
        {
            return base.Invoke<bool>("IsDeleteBOM", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        public void OrderBomBillType(Carpa.Collections.IHashObject hq, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("OrderBomBillType", new Carpa.Collections.HashObject(new string[] { "hq" }, new object[] { hq }), onSuccess);
        }

        public void UpdateLeveal(string bomTypeID, int leveal)
        {
            base.Invoke("UpdateLeveal", new Carpa.Collections.HashObject(new string[] { "bomTypeID", "leveal" }, new object[] { bomTypeID, leveal }));
        }
    }
}
