using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's XwPPriceTypeSetAdd page.
    /// </summary>
    public class XwPPriceTypeSetAddServiceProxy : PageServiceProxy
    {
        public XwPPriceTypeSetAddServiceProxy()
            : base("CarpaServer/CarpaServer.Other.XwPPriceTypeSetAddService.ajax")
        {
        }

        public int Add(Carpa.Collections.IHashObject data)
        {
            return base.Invoke<int>("Add", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }));
        }
    }
}
