// Written from its one caller (CombinationSaleBillAction's load of orders): the page service calls it names, sent to the combination sale bill's service.
using System.Collections;
using Carpa.Collections;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// The load-order calls of the combination sale bill's page service.
    /// </summary>
    public static class PageServiceUtils
    {
        /// <summary>The checked orders' data (header, details, detailscombination).</summary>
        public static IList GetOrderData(IHashObject loadBill)
        {
            return new CombinationSaleBillServiceProxy().GetOrderData(loadBill);
        }

        /// <summary>Saves the checked orders' data; the first row holds retcode and billnumberid.</summary>
        public static IList SaveGoodsBillData(IHashObject loadBill)
        {
            return new CombinationSaleBillServiceProxy().SaveGoodsBillData(loadBill);
        }
    }
}
