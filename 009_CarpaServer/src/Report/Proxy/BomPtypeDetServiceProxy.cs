using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BomPtypeDet page.
    /// </summary>
    public class BomPtypeDetServiceProxy : PageServiceProxy
    {
        public BomPtypeDetServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BomPtypeDetService.ajax")
        {
        }

        public void BomBillCopy(Carpa.Collections.IHashObject para, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("BomBillCopy", new Carpa.Collections.HashObject(new string[] { "para" }, new object[] { para }), onSuccess);
        }

        public void ExecuteNonQuerySQL(int vchcode, int p2, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("ExecuteNonQuerySQL", new Carpa.Collections.HashObject(new string[] { "vchcode", "p2" }, new object[] { vchcode, p2 }), onSuccess);
        }

        public System.Collections.IList ExecuteSQL(int vchcode, int p2)
        {
            return base.Invoke<System.Collections.IList>("ExecuteSQL", new Carpa.Collections.HashObject(new string[] { "vchcode", "p2" }, new object[] { vchcode, p2 }));
        }
    }
}
