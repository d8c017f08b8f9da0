/*
 * Wraps the GetFyearOrFperiod call of one ajax service in two overloads that build the same
 * one-entry HashObject keyed "par". One overload delivers the IHashObject result to a callback;
 * the other returns it directly.
 */
using Carpa.Collections;

using Carpa.Net;

namespace CarpaServer.AC.Proxy
{
    /// <summary>
    /// 页面类:CarpaServer.AC.ThreeFinancialSummaryConditionServicePage
    /// </summary>
    public class ThreeFinancialSummaryConditionServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// The service path is set once here; neither overload repeats it.
        /// </summary>
        public ThreeFinancialSummaryConditionServiceProxy()
            : base("CarpaServer/CarpaServer.AC.ThreeFinancialSummaryConditionService.ajax")
        {
        }

        /// <summary>
        /// 以异步方式调用CarpaServer.AC.ThreeFinancialSummaryConditionService.ajax／GetFyearOrFperiod，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="par">参数</param>
        /// <param name="onSuccess">成功回调函数</param>
        public void GetFyearOrFperiod(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Asynchronous form: the result arrives through onSuccess, and null fills the last
            // argument.
            Invoke<IHashObject>("GetFyearOrFperiod", new HashObject(new string[] { "par" }, new object[] { par }), onSuccess, null);
        }

        /// <summary>
        /// 以同步方式调用CarpaServer.AC.ThreeFinancialSummaryConditionService.ajax／GetFyearOrFperiod，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="par">参数(注：此属性为必填属性)</param>
        public IHashObject GetFyearOrFperiod(IHashObject par)
        {
            // Synchronous form: the IHashObject from Invoke is returned unchanged.
            return Invoke<IHashObject>("GetFyearOrFperiod", new HashObject(new string[] { "par" }, new object[] { par }));
        }
    }
}
