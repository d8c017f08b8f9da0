/*
 * A proxy whose single method, Edit, sends an IHashObject under the key "obj" through the
 * non-generic Invoke.
 */
using Carpa.Collections;

using Carpa.Net;

namespace CarpaServer.AdvancedCommission.Proxy
{
    /// <summary>
    /// 页面类:CarpaServer.AdvancedCommission.EditCommissionTypeServicePage
    /// </summary>
    public class EditCommissionTypeServiceProxy : PageServiceProxy
    {
        public EditCommissionTypeServiceProxy() : base("CarpaServer/CarpaServer.AdvancedCommission.EditCommissionTypeService.ajax")
        {
        }
        
        /// <summary>
        /// 以异步方式调用CarpaServer.AdvancedCommission.EditCommissionTypeService.ajax／Edit，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="onSuccess">成功回调函数</param>
        public void Edit(IHashObject obj, WebServiceSucceedEventHandler onSuccess)
        {
            // The callback is the non-generic WebServiceSucceedEventHandler, so this call declares
            // no result type for onSuccess; null fills the last argument.
            Invoke("Edit", new HashObject(new string[]{"obj"}, new object[] {obj}), onSuccess, null);
        }
    }
}
