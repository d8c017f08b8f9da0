using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FrmGoodsPriceDefSet page.
    /// </summary>
    public class FrmGoodsPriceDefSetServiceProxy : PageServiceProxy
    {
        public FrmGoodsPriceDefSetServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FrmGoodsPriceDefSetService.ajax")
        {
        }

        /// <summary>
        /// The name of the price type.
        /// </summary>
        public string GetPriceType(string priceTypeId)
        {
            return Invoke<string>("GetPriceType", new[] { "priceTypeId" }, new object[] { priceTypeId });
        }

        /// <summary>
        /// Saves the price settings.
        /// </summary>
        public void SavePriceSet(IList data)
        {
            Invoke<object>("SavePriceSet", new[] { "data" }, new object[] { data });
        }
    }
}
