using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's StockBillPage page.
    /// </summary>
    public class StockBillPageServiceProxy : PageServiceProxy
    {
        public StockBillPageServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.StockBillPageService.ajax")
        {
        }

        /// <summary>
        /// The bill number the bill takes.
        /// </summary>
        public string GetBillNumber(int vchtype, string number, string macAddress)
        {
            return base.Invoke<string>("GetBillNumber", new Carpa.Collections.HashObject(new string[] { "vchtype", "number", "macAddress" }, new object[] { vchtype, number, macAddress }));
        }
    }
}
