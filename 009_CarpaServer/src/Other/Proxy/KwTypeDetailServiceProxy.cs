using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's KwTypeDetail page.
    /// </summary>
    public class KwTypeDetailServiceProxy : PageServiceProxy
    {
        public KwTypeDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Other.KwTypeDetailService.ajax")
        {
        }

        public System.Collections.IList GetKWTypeDetail(Carpa.Collections.IHashObject arg0)
        {
            return base.Invoke<System.Collections.IList>("GetKWTypeDetail", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }));
        }
    }
}
