/*
 * Points the base page proxy at its .ajax address and adds Save, which sends one data object under
 * the "data" key and reports a bool through onSuccess.
 */
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.Service.Proxy
{
    /// <summary>
    /// 系统参数
    /// </summary>
    public class SystemConfigJMServiceProxy : PageServiceProxy
    {
        public SystemConfigJMServiceProxy()
            : base("CarpaServer/CarpaServer.Service.SystemConfigJMService.ajax")
        {
        }

        public void Save(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("Save", new HashObject(new string[] { "data" }, data), onSuccess, null);
        }
    }
}
