using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Serial.Proxy
{
    /// <summary>
    /// 服务类 CarpaServer.Serial.SerialPrintService
    /// </summary>
    public class SerialPrintServiceProxy : PageServiceProxy
    {

        /// <summary>
        /// 默认构造。
        /// </summary>
        public SerialPrintServiceProxy() : base("CarpaServer/CarpaServer.Serial.SerialPrintService.ajax")
        {
        }
        /// <summary>
        /// Web Method 定义：public IHashObject GetCustomInfoByPtype(String ptypeid)
        /// </summary>
        public void GetCustomInfoByPtype(String ptypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
			// ptypeid is a String here, and the result arrives as an IHashObject in onSuccess.
			this.Invoke("GetCustomInfoByPtype", new HashObject(new String[] { "ptypeid" }, new Object[] { ptypeid }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public IHashObject GetCustomInfoByPtype(String ptypeid)
        /// </summary>
        public IHashObject GetCustomInfoByPtype(String ptypeid)
        {
			// This is the blocking counterpart of the callback form. Keep its method name and key
			// in step with that form.
			return this.Invoke<IHashObject>("GetCustomInfoByPtype", new HashObject(new String[] { "ptypeid" }, new Object[] { ptypeid }));
        }

    }
}
