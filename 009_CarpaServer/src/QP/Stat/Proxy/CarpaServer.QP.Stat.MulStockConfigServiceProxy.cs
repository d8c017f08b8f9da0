/*
 * A proxy whose single call, SaveConfigData, sends one string under the key "billtypes" and
 * receives an int through a callback.
 */
using Carpa.Collections;

using Carpa.Net;

namespace CarpaServer.QP.Stat.Proxy
{
    /// <summary>
    /// 页面类:CarpaServer.QP.Stat.MulStockConfigServicePage
    /// </summary>
    public class MulStockConfigServiceProxy : PageServiceProxy
    {
        public MulStockConfigServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.MulStockConfigService.ajax")
        {
        }
        /// <summary>
        /// 以异步方式调用CarpaServer.QP.Stat.MulStockConfigService.ajax／SaveConfigData，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="billtypes">选中多库存统计的单据类型Id和billType</param>
        /// <param name="onSuccess">成功回调函数</param>
        public void SaveConfigData(string billtypes, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // billtypes is passed through as one string; any packing of several bill types into it
            // is left to the caller.
            Invoke<int>("SaveConfigData", new HashObject(new string[] { "billtypes" }, new object[] { billtypes }), onSuccess, null);
        }
    }
}
