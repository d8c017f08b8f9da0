/*
 * Proxy for GetRuleData, which sends a param hash and types the reply as IHashObject, offered both
 * with an onSuccess handler and as a direct return.
 */
using Carpa.Collections;


namespace CarpaServer.PromoForBill.Proxy
{
    public class BuyOverDiscountShowServiceProxy : Carpa.Net.PageServiceProxy
    {
        public BuyOverDiscountShowServiceProxy()
            : base("CarpaServer/CarpaServer.PromoForBill.BuyOverDiscountShowService.ajax")
        {
        }

        public void GetRuleData(IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("GetRuleData", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }

        /// <summary>
        /// Sends the same request as the overload above, but returns Invoke's value instead of
        /// taking a handler.
        /// </summary>
        public IHashObject GetRuleData(IHashObject param)
        {
            return this.Invoke<IHashObject>("GetRuleData", new HashObject(new string[] { "param" }, new object[] { param }));
        }
    }
}
