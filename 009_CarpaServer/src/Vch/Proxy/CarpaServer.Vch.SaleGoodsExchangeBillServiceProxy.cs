/*
 * A proxy derived from GoodsBillServiceProxy. It adds LoadOldBuyBill, a callback-only call that
 * sends four values and receives an IHashObject. It also adds IfValidateAccount, a no-argument
 * bool call with both callback and synchronous forms.
 */
using Carpa.Collections;

using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// 页面类:CarpaServer.Vch.SaleGoodsExchangeBillServicePage
    /// </summary>
    public class SaleGoodsExchangeBillServiceProxy : GoodsBillServiceProxy
    {
        /// <summary>
        /// The service path goes to the GoodsBillServiceProxy constructor.
        /// </summary>
        public SaleGoodsExchangeBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.SaleGoodsExchangeBillService.ajax")
        {
        }
        /// <summary>
        /// 以异步方式调用CarpaServer.Vch.SaleGoodsExchangeBillService.ajax／LoadOldBuyBill，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="oldBillnumberid">老采购单的内码</param>
        /// <param name="billType">采购单的billType</param>
        /// <param name="ktypeid"></param>
        /// <param name="ids">注：此属性为必填属性</param>
        /// <param name="onSuccess">成功回调函数</param>
        public void LoadOldBuyBill(string oldBillnumberid, int billType, string ktypeid, string ids, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // billType is an int boxed among three strings. The key array lists oldBillnumberid,
            // billType, ktypeid and ids in the same order as the values, so reordering one array
            // without the other pairs keys with the wrong values.
            Invoke<IHashObject>("LoadOldBuyBill", new HashObject(new string[] { "oldBillnumberid", "billType", "ktypeid", "ids" }, new object[] { oldBillnumberid, billType, ktypeid, ids }), onSuccess, null);
        }

         /// <summary>
        /// 以异步方式调用CarpaServer.Vch.SaleGoodsExchangeBillService.ajax／IfValidateAccount，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="onSuccess">成功回调函数</param>
        public void IfValidateAccount(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Sends an empty HashObject; the bool arrives in onSuccess.
            Invoke<bool>("IfValidateAccount", new HashObject(new string[] { }, new object[] { }), onSuccess, null);
        }

        /// <summary>
        /// 以同步方式调用CarpaServer.Vch.SaleGoodsExchangeBillService.ajax／IfValidateAccount，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        public bool IfValidateAccount()
        {
            // The synchronous form returns the bool directly, using the same method name and empty
            // arguments as the callback form.
            return Invoke<bool>("IfValidateAccount", new HashObject(new string[] { }, new object[] { }));
        }
    }
}
