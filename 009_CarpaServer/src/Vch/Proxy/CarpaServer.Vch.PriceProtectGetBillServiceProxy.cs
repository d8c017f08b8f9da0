/*
 * A proxy derived from GoodsBillServiceProxy rather than PageServiceProxy; it passes its own ajax
 * path to that base constructor. It adds four calls. GetPriceProtectPrice, BtypePriceProtectTotal
 * and GetSerial each send one IHashObject under the key "param" and yield an IHashObject.
 * IfValidateAccount sends nothing and yields a bool. BtypePriceProtectTotal and IfValidateAccount
 * also have synchronous forms.
 */
using Carpa.Collections;

using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// 页面类:CarpaServer.Vch.PriceProtectGetBillServicePage
    /// </summary>
    public class PriceProtectGetBillServiceProxy : GoodsBillServiceProxy
    {
        /// <summary>
        /// The path goes to the GoodsBillServiceProxy constructor, which here takes a single
        /// string.
        /// </summary>
        public PriceProtectGetBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.PriceProtectGetBillService.ajax")
        {
        }
        #region 保价返利从明细表列表里打开进销存，打开时获取保价单价
        /// <summary>
        /// 获取保价单价
        /// </summary>
        /// <param name="param">参数</param>
        /// <param name="onSuccess">成功回调函数</param>
        public void GetPriceProtectPrice(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Callback-only; the one-entry HashObject is keyed "param", the same key the other
            // IHashObject calls in this class use.
            Invoke<IHashObject>("GetPriceProtectPrice", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess, null);
        }
        #endregion
        /// <summary>
        /// 以异步方式调用CarpaServer.Vch.PriceProtectGetBillService.ajax／BtypePriceProtectTotal，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="param">参数</param>
        /// <param name="onSuccess">成功回调函数</param>
        public void BtypePriceProtectTotal(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Same key and result type as the call above; only the method name differs.
            Invoke<IHashObject>("BtypePriceProtectTotal", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess, null);
        }

        /// <summary>
        /// 以同步方式调用CarpaServer.Vch.PriceProtectGetBillService.ajax／BtypePriceProtectTotal，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="param">参数(注：此属性为必填属性)</param>
        public IHashObject BtypePriceProtectTotal(IHashObject param)
        {
            // Synchronous twin of BtypePriceProtectTotal, returning the IHashObject directly.
            return Invoke<IHashObject>("BtypePriceProtectTotal", new HashObject(new string[] { "param" }, new object[] { param }));
        }
        /// <summary>
        /// 以异步方式调用CarpaServer.Vch.PriceProtectGetBillService.ajax／GetSerial，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="param">参数</param>
        /// <param name="onSuccess">成功回调函数</param>
        public void GetSerial(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Callback-only; the resulting IHashObject is given to onSuccess.
            Invoke<IHashObject>("GetSerial", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess, null);
        }

        /// <summary>
        /// 以异步方式调用CarpaServer.Vch.PriceProtectGetBillService.ajax／IfValidateAccount，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="onSuccess">成功回调函数</param>
        public void IfValidateAccount(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Empty key and value arrays, so no arguments are sent; a bool comes back through
            // onSuccess.
            Invoke<bool>("IfValidateAccount", new HashObject(new string[] { }, new object[] { }), onSuccess, null);
        }

        /// <summary>
        /// 以同步方式调用CarpaServer.Vch.PriceProtectGetBillService.ajax／IfValidateAccount，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        public bool IfValidateAccount()
        {
            // Synchronous form of the same empty-argument call, returning the bool directly.
            return Invoke<bool>("IfValidateAccount", new HashObject(new string[] { }, new object[] { }));
        }
    }
}
