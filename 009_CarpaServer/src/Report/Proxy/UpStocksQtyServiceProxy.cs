using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's UpStocksQty page.
    /// </summary>
    public class UpStocksQtyServiceProxy : PageServiceProxy
    {
        public UpStocksQtyServiceProxy()
            : base("CarpaServer/CarpaServer.Report.UpStocksQtyService.ajax")
        {
        }

        public void UpdateMoneInfo(System.Collections.IList selectedItems, string ktypeid)
        {
            base.Invoke("UpdateMoneInfo", new Carpa.Collections.HashObject(new string[] { "selectedItems", "ktypeid" }, new object[] { selectedItems, ktypeid }));
        }
    }
}
