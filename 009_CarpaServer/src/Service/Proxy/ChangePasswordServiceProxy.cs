/*******************************************************************************
*** 文 件 名 : ChangePasswordServiceProxy.cs
*** 功能描述 : 修改密码模块控制层服务适配程序
            (服务路径：CarpaServer/CarpaServer.Service.ChangePasswordService.ajax)
*** 完成日期 : 2022-11-18 14:17:32
*** 版    本 : v1.0
*******************************************************************************/

using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy
{
    /// <summary>
    /// Proxy for changing the password.
    /// </summary>
    public class ChangePasswordServiceProxy : PageServiceProxy
    {
        public ChangePasswordServiceProxy()
            : base("CarpaServer/CarpaServer.Service.ChangePasswordService.ajax")
        {
        }
        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="data">基础参数</param>
        /// <param name="onSuccess"></param>
        public void ChangePassword(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // All the password data travels in one object under the key "data".
            this.Invoke<bool>("ChangePassword", new HashObject("data"
                , data)
                , onSuccess, null);
        }
    }
}
