using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy
{
    /// <summary>
    /// 服务类 CarpaServer.Service.VipSendMessageService
    /// </summary>
    public class VipSendMessageServiceProxy : PageServiceProxy
    {

        /// <summary>
        /// 默认构造。
        /// </summary>
        public VipSendMessageServiceProxy() : base("CarpaServer/CarpaServer.Service.VipSendMessageService.ajax")
        {
        }
        /// <summary>
        /// Web Method 定义：public void VipSendMessage(IHashObject helper, IHashObject par)
        /// </summary>
        public void VipSendMessage(IHashObject helper, IHashObject par, WebServiceSucceedEventHandler onSuccess)
        {
			// Both objects are sent under the keys "helper" and "par". onSuccess carries no value
			// because the server method returns void.
			this.Invoke("VipSendMessage", new HashObject(new String[] { "helper", "par" }, new Object[] { helper, par }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public void VipSendMessage(IHashObject helper, IHashObject par)
        /// </summary>
        public void VipSendMessage(IHashObject helper, IHashObject par)
        {
			// This overload passes no handler, so the caller gets no result back.
			this.Invoke("VipSendMessage", new HashObject(new String[] { "helper", "par" }, new Object[] { helper, par }));
        }

    }
}
