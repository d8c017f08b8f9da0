/*
 * A proxy with two callback-only calls. GetData sends a scheme id string and receives an
 * IHashObject; CommissionCal sends an IHashObject and receives a string.
 */
using Carpa.Collections;

using Carpa.Net;

namespace CarpaServer.AdvancedCommission.Proxy
{
    /// <summary>
    /// 页面类:CarpaServer.AdvancedCommission.CommissionCalServicePage
    /// </summary>
    public class CommissionCalServiceProxy : PageServiceProxy
    {
        public CommissionCalServiceProxy() : base("CarpaServer/CarpaServer.AdvancedCommission.CommissionCalService.ajax")
        {
        }


        /// <summary>
        /// Callback-only: the schemeid string is sent as is under the key "schemeid", with no null
        /// or empty check here.
        /// </summary>
        public void GetData(string schemeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("GetData", new HashObject(new string[] { "schemeid" }, new object[] { schemeid }), onSuccess, null);
        }


        /// <summary>
        /// 佣金计算
        /// </summary>
        /// <param name="data">对象</param>
        /// <param name="onSuccess">成功回调函数</param>
        public void CommissionCal(IHashObject data, WebServiceSucceedEventHandler<string> onSuccess)
        {
            // The string result reaches onSuccess; there is no blocking form of this call.
            Invoke<string>("CommissionCal", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }
    }
}
