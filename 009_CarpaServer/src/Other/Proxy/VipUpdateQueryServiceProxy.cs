using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's VipUpdateQuery page.
    /// </summary>
    public class VipUpdateQueryServiceProxy : PageServiceProxy
    {
        public VipUpdateQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipUpdateQueryService.ajax")
        {
        }

        public int GetAutoUpdate(object fVipNo)
        {
            return base.Invoke<int>("GetAutoUpdate", new Carpa.Collections.HashObject(new string[] { "fVipNo" }, new object[] { fVipNo }));
        }

        public Carpa.Collections.IHashObject GetHighLimit(Carpa.Collections.IHashObject iHash)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetHighLimit", new Carpa.Collections.HashObject(new string[] { "iHash" }, new object[] { iHash }));
        }

        public System.Collections.IList GetUpdateInfo(int arg0)
        {
            return base.Invoke<System.Collections.IList>("GetUpdateInfo", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }));
        }

        public int VipToUpdate(Carpa.Collections.IHashObject hParas)
        {
            return base.Invoke<int>("VipToUpdate", new Carpa.Collections.HashObject(new string[] { "hParas" }, new object[] { hParas }));
        }
    }
}
