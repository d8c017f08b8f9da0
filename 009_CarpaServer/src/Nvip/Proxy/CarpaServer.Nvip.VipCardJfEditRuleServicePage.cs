/*
 * A proxy whose only call, DealJfRule, sends one string under the key "explain" and receives an
 * int in a callback.
 */
using Carpa.Collections;

using Carpa.Net;

namespace CarpaServer.Nvip.Proxy
{
    /// <summary>
    /// 页面类:CarpaServer.Nvip.VipCardJfEditRuleServicePage
    /// </summary>
    public class VipCardJfEditRuleServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Binds the proxy to the VipCardJfEditRuleService path.
        /// </summary>
        public VipCardJfEditRuleServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipCardJfEditRuleService.ajax")
        {
        }
        /// <summary>
        /// 以异步方式调用CarpaServer.Nvip.VipCardJfEditRuleService.ajax／DealJfRule，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="explain">规则说明</param>
        /// <param name="onSuccess">成功回调函数</param>
        public void DealJfRule(string explain, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // The explain string is forwarded unchanged; no synchronous form exists for this call.
            Invoke<int>("DealJfRule", new HashObject(new string[] { "explain" }, new object[] { explain }), onSuccess, null);
        }
    }
}
