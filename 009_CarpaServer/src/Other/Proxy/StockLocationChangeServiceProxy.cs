using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's StockLocationChange page.
    /// </summary>
    public class StockLocationChangeServiceProxy : PageServiceProxy
    {
        public StockLocationChangeServiceProxy()
            : base("CarpaServer/CarpaServer.Other.StockLocationChangeService.ajax")
        {
        }

        public void CreateDraft(Carpa.Collections.IHashObject pms, System.Collections.IList selectedItems, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("CreateDraft", new Carpa.Collections.HashObject(new string[] { "pms", "selectedItems" }, new object[] { pms, selectedItems }), onSuccess);
        }
    }
}
