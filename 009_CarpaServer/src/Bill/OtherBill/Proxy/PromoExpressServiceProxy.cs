using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Bill.OtherBill.Proxy
{
    /// <summary>
    /// The page service of the client's PromoExpress page (the price a promotion is expressed in).
    /// </summary>
    public class PromoExpressServiceProxy : PageServiceProxy
    {
        public PromoExpressServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.OtherBill.PromoExpressService.ajax")
        {
        }

        /// <summary>The price type's row: how many match ("cn") and its display name ("prdisname").</summary>
        public IList CheckPriceType(string pricetype)
        {
            return Invoke<IList>("CheckPriceType", new HashObject(new string[] { "pricetype" }, new object[] { pricetype }));
        }
    }
}
