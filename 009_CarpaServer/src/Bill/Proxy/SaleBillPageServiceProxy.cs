using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's SaleBillPage page.
    /// </summary>
    public class SaleBillPageServiceProxy : PageServiceProxy
    {
        public SaleBillPageServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.SaleBillPageService.ajax")
        {
        }

        /// <summary>The agreed purchase price of the product with the partner (the consignment settlement's audit cost price).</summary>
        public decimal GetCommissionJsCostPrice(string btypeid, string ptypeid)
        {
            return Invoke<decimal>("GetCommissionJsCostPrice", new HashObject(new string[] { "btypeid", "ptypeid" }, new object[] { btypeid, ptypeid }));
        }
    }
}
