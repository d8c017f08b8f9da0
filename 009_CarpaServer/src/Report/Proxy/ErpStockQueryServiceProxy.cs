using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ErpStockQuery page.
    /// </summary>
    public class ErpStockQueryServiceProxy : PageServiceProxy
    {
        public ErpStockQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ErpStockQueryService.ajax")
        {
        }

        public Carpa.Collections.IHashObject UpQty(System.Collections.IList selectedItems)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("UpQty", new Carpa.Collections.HashObject(new string[] { "selectedItems" }, new object[] { selectedItems }));
        }
    }
}
