/*
 * Proxy for the SelectPriceProtectService path offering two remote calls, each in two forms. One
 * form takes an onSuccess callback and returns nothing, and the other returns Invoke's typed
 * result directly to the caller. Both forms of a call build their own copy of the same names and
 * values, so a change to one must be mirrored in the other.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PriceProtect.Proxy
{
    public class SelectPriceProtectServiceProxy : PageServiceProxy
    {
		public SelectPriceProtectServiceProxy () : base("CarpaServer/CarpaServer.PriceProtect.SelectPriceProtectService.ajax")
		{
		}
			
        /// <summary>
        /// The result is typed object, so callers of either GetOldTotal form must cast or test
        /// whatever the server returns.
        /// </summary>
        public void GetOldTotal(string btypeid, string ptypeid, string stypeid, WebServiceSucceedEventHandler<object> onSuccess)
        {
            string name = "GetOldTotal";
            string[] paramsName = { "btypeid", "ptypeid", "stypeid" };
            object[] paramsValue = { btypeid, ptypeid, stypeid };

            Invoke<object>(name, new HashObject(paramsName, paramsValue), delegate(object result)
            {
                onSuccess((object)result);
            }, null);
        }

        /// <summary>
        /// Returning form of GetOldTotal; it hands back Invoke's value instead of using a callback.
        /// </summary>
        public object GetOldTotal(string btypeid, string ptypeid, string stypeid)
        {
            string name = "GetOldTotal";
            string[] paramsName = { "btypeid", "ptypeid", "stypeid" };
            object[] paramsValue = { btypeid, ptypeid, stypeid };

            return Invoke<object>(name, new HashObject(paramsName, paramsValue));
        }

        /// <summary>
        /// billdate and billtype travel as strings, unparsed here, and the result is unpacked as
        /// decimal.
        /// </summary>
        public void GetSaleQty(string billdate, string billtype, string priceid, string stypeid, WebServiceSucceedEventHandler<decimal> onSuccess)
        {
            string name = "GetSaleQty";
            string[] paramsName = { "billdate", "billtype", "priceid", "stypeid" };
            object[] paramsValue = { billdate, billtype, priceid, stypeid };

            Invoke<decimal>(name, new HashObject(paramsName, paramsValue), delegate(decimal result)
            {
                onSuccess((decimal)result);
            }, null);
        }

        public decimal GetSaleQty(string billdate, string billtype, string priceid, string stypeid)
        {
            string name = "GetSaleQty";
            string[] paramsName = { "billdate", "billtype", "priceid", "stypeid" };
            object[] paramsValue = { billdate, billtype, priceid, stypeid };

            return Invoke<decimal>(name, new HashObject(paramsName, paramsValue));
        }

    }
}
