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

        /// <summary>The partner's receivables and payables shown on the purchase bill.</summary>
        public void GetArAp(string btypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke("GetArAp", new HashObject(new string[] { "btypeid" }, new object[] { btypeid }), onSuccess);
        }

        /// <summary>The default account of the sale bill's fees.</summary>
        public void GetDefaultAtypeLimitSaleFee(WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke("GetDefaultAtypeLimitSaleFee", new HashObject(), onSuccess);
        }
    }
}
