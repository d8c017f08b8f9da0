/*
 * Proxy offering GetRuleData in two forms that send the same request: param under the key "param".
 * The first form passes the IHashObject result to onSuccess. The second takes no handler and
 * returns the result of base.Invoke<IHashObject> directly to the caller.
 */
using System.Runtime.CompilerServices;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.PromoForBill.Proxy {
    public class GoodsNearOutDateDiscountShowServiceProxy : PageServiceProxy  {
        public GoodsNearOutDateDiscountShowServiceProxy() : base("CarpaServer/CarpaServer.PromoForBill.GoodsNearOutDateDiscountShowService.ajax") {
        }
        public void GetRuleData(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            string methodName = "GetRuleData";
            string[] argNames = new string[] { "param" };
            object[] argValues = new object[] { param };
            // Because this overload has a void return, the result is seen only inside onSuccess.
            base.Invoke<IHashObject>(methodName, new HashObject(argNames, argValues), onSuccess);
        }
        /// <summary>
        /// The overload with no handler returns the value the base Invoke gives back, so callers
        /// get the result here instead of through a handler.
        /// </summary>
        public IHashObject GetRuleData(IHashObject param) {
            string methodName = "GetRuleData";
            string[] argNames = new string[] { "param" };
            object[] argValues = new object[] { param };
            return base.Invoke<IHashObject>(methodName, new HashObject(argNames, argValues));
        }
    }
}
