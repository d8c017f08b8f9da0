using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's AskQuoteBillPage page.
    /// </summary>
    public class AskQuoteBillPageServiceProxy : PageServiceProxy
    {
        public AskQuoteBillPageServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.AskQuoteBillPageService.ajax")
        {
        }

        /// <summary>
        /// The product's price in one price list (field "f" + its id) for that unit.
        /// </summary>
        public decimal GetPriceInfo(string ptypeid, string unit, string field)
        {
            return base.Invoke<decimal>("GetPriceInfo", new Carpa.Collections.HashObject(new string[] { "ptypeid", "unit", "field" }, new object[] { ptypeid, unit, field }));
        }

        /// <summary>
        /// The product's fixed prices for that unit (the reference price kinds the page offers).
        /// </summary>
        public Carpa.Collections.IHashObject GetPtypePrice(string ptypeid, string unit)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetPtypePrice", new Carpa.Collections.HashObject(new string[] { "ptypeid", "unit" }, new object[] { ptypeid, unit }));
        }
    }
}
