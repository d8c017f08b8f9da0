using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's frmSelectBill page.
    /// </summary>
    public class frmSelectBillServiceProxy : PageServiceProxy
    {
        public frmSelectBillServiceProxy()
            : base("CarpaServer/CarpaServer.Other.frmSelectBillService.ajax")
        {
        }

        public void DelFpInfo(int vchcode, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("DelFpInfo", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }), onSuccess);
        }

        public bool IsCreatFpDetailDK(string vchcode)
        {
            return base.Invoke<bool>("IsCreatFpDetailDK", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        public bool IsCreatFpDetailSK(string vchcode, string exp)
        {
            return base.Invoke<bool>("IsCreatFpDetailSK", new Carpa.Collections.HashObject(new string[] { "vchcode", "exp" }, new object[] { vchcode, exp }));
        }
    }
}
