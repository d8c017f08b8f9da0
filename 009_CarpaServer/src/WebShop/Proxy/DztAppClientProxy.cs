using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.WebShop.Proxy
{
    /// <summary>
    /// DztAppClient页面服务代理类
    /// </summary>
    public class DztAppClientProxy : PageServiceProxy
    {
        /// <summary>
        /// DztAppClient页面服务代理类
        /// </summary>
        public DztAppClientProxy()
            : base("CarpaServer/CarpaServer.WebShop.DztAppClient.ajax")
        {
        }

        #region WebMethods
      
        /// <summary>
        /// 检查 DztApp 是否已经部署到服务器上
        /// </summary>
        /// <param name="onSuccess">Post成功执行代码</param>
        public void IsEnabled(WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
            // Even with no parameters, an empty HashObject is still passed. The answer is handed
            // to onSuccess.
            this.Invoke<Boolean>("IsEnabled", new HashObject(
), onSuccess, null);
        }
      
        /// <summary>
        /// 检查 DztApp 是否已经部署到服务器上
        /// </summary>
        public Boolean IsEnabled()
        {
            // This overload returns the Boolean directly instead of through a callback. Both
            // overloads call the same "IsEnabled" server method.
            return this.Invoke<Boolean>("IsEnabled", new HashObject(
));
        }
      
        /// <summary>
        /// 检查 DztApp 是否已经申请过
        /// </summary>
        /// <param name="onSuccess">Post成功执行代码</param>
        public void IsApply(WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
            this.Invoke<Boolean>("IsApply", new HashObject(
), onSuccess, null);
        }
      
        /// <summary>
        /// 检查 DztApp 是否已经申请过
        /// </summary>
        public Boolean IsApply()
        {
            // This works like IsEnabled: this overload returns the answer directly, and the other
            // hands it to onSuccess.
            return this.Invoke<Boolean>("IsApply", new HashObject(
));
        }
        #endregion
    
    }
}
