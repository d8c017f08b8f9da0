using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's PtypeGoodsBacth page.
    /// </summary>
    public class PtypeGoodsBacthServiceProxy : PageServiceProxy
    {
        public PtypeGoodsBacthServiceProxy()
            : base("CarpaServer/CarpaServer.Other.PtypeGoodsBacthService.ajax")
        {
        }

        public System.Collections.IList GetDataSource(string pubMode, Carpa.Collections.IHashObject reportParams)
        {
            return base.Invoke<System.Collections.IList>("GetDataSource", new Carpa.Collections.HashObject(new string[] { "pubMode", "reportParams" }, new object[] { pubMode, reportParams }));
        }

        public object GetSltype(string pubMode, string goodsorderid)
        {
            return base.Invoke<object>("GetSltype", new Carpa.Collections.HashObject(new string[] { "pubMode", "goodsorderid" }, new object[] { pubMode, goodsorderid }));
        }
    }
}
