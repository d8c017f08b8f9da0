using Carpa.Net;

namespace CarpaServer.Bill.RetailBill.Proxy
{
    /// <summary>
    /// The page service of the client's VipUpdateQueryExt page.
    /// </summary>
    public class VipUpdateQueryExtServiceProxy : PageServiceProxy
    {
        public VipUpdateQueryExtServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.RetailBill.VipUpdateQueryExtService.ajax")
        {
        }

        public Carpa.Collections.IHashObject GetHighLimit(Carpa.Collections.IHashObject sParams)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetHighLimit", new Carpa.Collections.HashObject(new string[] { "sParams" }, new object[] { sParams }));
        }

        public System.Collections.IList GetUpdateInfo(int arg0)
        {
            return base.Invoke<System.Collections.IList>("GetUpdateInfo", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }));
        }

        public int VipToUpdate(Carpa.Collections.IHashObject sUpdateParams)
        {
            return base.Invoke<int>("VipToUpdate", new Carpa.Collections.HashObject(new string[] { "sUpdateParams" }, new object[] { sUpdateParams }));
        }
    }
}
