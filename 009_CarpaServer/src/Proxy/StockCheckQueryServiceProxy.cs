using Carpa.Net;

namespace CarpaServer.Proxy
{
    /// <summary>
    /// The page service of the client's StockCheckQuery page.
    /// </summary>
    public class StockCheckQueryServiceProxy : PageServiceProxy
    {
        public StockCheckQueryServiceProxy()
            : base("CarpaServer/CarpaServer.StockCheckQueryService.ajax")
        {
        }

        public void GetCheckDate(string ktypeid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetCheckDate", new Carpa.Collections.HashObject(new string[] { "ktypeid" }, new object[] { ktypeid }), onSuccess);
        }
    }
}
