using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's XwPPriceTypeSet page.
    /// </summary>
    public class XwPPriceTypeSetServiceProxy : PageServiceProxy
    {
        public XwPPriceTypeSetServiceProxy()
            : base("CarpaServer/CarpaServer.Other.XwPPriceTypeSetService.ajax")
        {
        }

        public void DeltePriceType(string arg0, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("DeltePriceType", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }), onSuccess);
        }

        public void GetPriceType(Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetPriceType", new Carpa.Collections.HashObject(), onSuccess);
        }
    }
}
