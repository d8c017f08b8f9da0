/*
 * A proxy with two callback-only calls, DelayAlertSave and CancelAlertSave, which share one shape.
 * A single IHashObject goes out under the key "obj", and an IHashObject comes back through
 * onSuccess.
 */
using Carpa.Collections;

using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// 页面类:CarpaServer.Vch.J_SaleOrderAlertBaseServicePage
    /// </summary>
    public class J_SaleOrderAlertBaseServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// The path is given once, for both calls.
        /// </summary>
        public J_SaleOrderAlertBaseServiceProxy() : base("CarpaServer/CarpaServer.Vch.J_SaleOrderAlertBaseService.ajax")
        {
        }
        /// <summary>
        /// 以异步方式调用CarpaServer.Vch.J_SaleOrderAlertBaseService.ajax／DelayAlertSave，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="onSuccess">成功回调函数</param>
        public void DelayAlertSave(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Differs from the next call only in the method name string.
            Invoke<IHashObject>("DelayAlertSave", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, null);
        }
        /// <summary>
        /// 以异步方式调用CarpaServer.Vch.J_SaleOrderAlertBaseService.ajax／CancelAlertSave，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="onSuccess">成功回调函数</param>
        public void CancelAlertSave(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // There are no synchronous overloads here, so results are seen only inside onSuccess.
            Invoke<IHashObject>("CancelAlertSave", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, null);
        }
    }
}
