/*
 * Wraps two log calls to SysLogService, each reporting a bool through onSuccess. ClearLog sends an
 * empty HashObject, and DelLog sends its argument under the key "data".
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy
{
    public class SysLogServiceProxy : PageServiceProxy
    {
        public SysLogServiceProxy()
            : base("CarpaServer/CarpaServer.Service.SysLogService.ajax")
        {
        }

        /// <summary>
        /// Takes no arguments, so the HashObject handed to Invoke holds no keys.
        /// </summary>
        public void ClearLog(WebServiceSucceedEventHandler<bool> onSuccess) 
        {
            this.Invoke<bool>("ClearLog",
                              new HashObject(), 
                              onSuccess, 
                              null);
        }

        public void DelLog(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess) 
        {
            this.Invoke<bool>("DelLog", 
                              new HashObject("data" , data), 
                              onSuccess, 
                              null);
        }



    }
}
