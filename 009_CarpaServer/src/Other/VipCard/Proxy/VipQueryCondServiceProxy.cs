using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipQueryCond page.
    /// </summary>
    public class VipQueryCondServiceProxy : PageServiceProxy
    {
        public VipQueryCondServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipQueryCondService.ajax")
        {
        }

        public Carpa.Collections.IHashObject GetVipInfo(Carpa.Collections.IHashObject paramObj)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetVipInfo", new Carpa.Collections.HashObject(new string[] { "paramObj" }, new object[] { paramObj }));
        }

        public void SavaData(Carpa.Collections.IHashObject paramsObj)
        {
            base.Invoke("SavaData", new Carpa.Collections.HashObject(new string[] { "paramsObj" }, new object[] { paramsObj }));
        }
    }
}
